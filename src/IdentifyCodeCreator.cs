using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Only the latest code is kept, in a static field shared by all callers, and each creation
/// replaces it.
/// </summary>
public class IdentifyCodeCreator
{
    // number, string
    private static string identifyCode = string.Empty;
    /// <summary>
    /// create the identify code
    /// </summary>
    /// <param name="identifyCodeCount"></param>
    /// <returns></returns>
    public static string CreateIdentifyCode(int identifyCodeCount)
    {
        // e.g. 4
        int count = (int)identifyCodeCount;

        List<int> numberList = new List<int>();
        // Returns count digits; a count of zero or less gives an empty string.
        for (int m = 0; m < count; m++)
        {
            // get random digit
            numberList.Add(UnityEngine.Random.Range(0, 10));
            
        }

        string result = string.Empty;
        foreach (int n in numberList)
        {
            if (n < 10)
            {
                // Adding 48 gives the ASCII digit character, e.g. 7 becomes "7".
                result += Chr(n + 48);
            }
            else if (n < 37 && n > 9)
            {
                result += Chr(n + 55); 
            }
            else
            {
                result += Chr(n + 61);
            }
        }

        identifyCode = result;
        return result;
    }

    /// <summary>
    /// check the identify code , if it is right
    /// </summary>
    /// <param name="identifyingNum"></param>
    /// <returns>the identify code is right?</returns>
    public static bool CheckIdentifyCodeRight(string identifyingNum)
    {
        string s = identifyCode;
        char[] temp = s.ToCharArray();
        // identifyingNum must not be null, or ToCharArray throws.
        char[] tempOfIdentifyingNum = identifyingNum.ToCharArray();

        // A length mismatch fails at once, e.g. "123" against "1234".
        if (tempOfIdentifyingNum.Length != temp.Length)
        {
            return false;
        }

        for (int m = 0; m < tempOfIdentifyingNum.Length; m++)
        {
            string s1 = tempOfIdentifyingNum[m].ToString();
            string s2 = temp[m].ToString();
            int num1 = Asc(s1);
            int num2 = Asc(s2);
            // A - Z
            if (num1 > 64 && num1 < 91)
            {
                // A - Z
                if (num1 != num2
                    // a - z
                    && num1 != num2 - 32)
                {
                    return false;
                }
            }
            // a - z
            else if (num1 > 96 && num1 < 123)
            {
                // a - z
                if (num1 != num2
                    // A - Z
                    && num1 != num2 + 32)
                {
                    return false;
                }
            }
            else
            {
                // Digits and all other characters must match exactly.
                if (tempOfIdentifyingNum[m] != temp[m])
                {
                    return false;
                }
            }

        }

        return true;
    }

    /// <summary>
    /// from character to ASCII(Hex number)
    /// </summary>
    /// <param name="character"></param>
    /// <returns>the ASCII code</returns>
    private static int Asc(string character)
    {
        // ASCIIEncoding turns a character outside ASCII into '?' (63), so such input lands in the
        // exact-match branch.
        if (character.Length == 1)
        {
            // HEX number  :  0 ~ 255
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            int intAsciiCode = (int)asciiEncoding.GetBytes(character)[0];
            return intAsciiCode;
        }
        else
        {
            throw (new System.Exception("Character is not valid."));
        }
    }

    /// <summary>
    /// from Hex number(ASCII) to character
    /// </summary>
    /// <param name="asciiCode"></param>
    /// <returns></returns>
    private static string Chr(int asciiCode)
    {
        if (asciiCode >= 0 && asciiCode <= 255)
        {   // 0 ~ 255
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            byte[] byteArray = new byte[] { (byte)asciiCode };
            string strCharacter = asciiEncoding.GetString(byteArray);
            return strCharacter;
        }
        else
        {
            throw (new System.Exception("ASCII Code is not valid."));
        }
    }
}
