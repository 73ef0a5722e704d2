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
        List<int> numberList = new List<int>();
        // Returns identifyCodeCount digits; a count of zero or less gives an empty string.
        for (int m = 0; m < identifyCodeCount; m++)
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
        char[] codeChars = identifyCode.ToCharArray();
        // identifyingNum must not be null, or ToCharArray throws.
        char[] inputChars = identifyingNum.ToCharArray();

        // A length mismatch fails at once, e.g. "123" against "1234".
        if (inputChars.Length != codeChars.Length)
        {
            return false;
        }

        for (int m = 0; m < inputChars.Length; m++)
        {
            int inputAscii = Asc(inputChars[m].ToString());
            int codeAscii = Asc(codeChars[m].ToString());
            // A - Z
            if (inputAscii > 64 && inputAscii < 91)
            {
                // A - Z
                if (inputAscii != codeAscii
                    // a - z
                    && inputAscii != codeAscii - 32)
                {
                    return false;
                }
            }
            // a - z
            else if (inputAscii > 96 && inputAscii < 123)
            {
                // a - z
                if (inputAscii != codeAscii
                    // A - Z
                    && inputAscii != codeAscii + 32)
                {
                    return false;
                }
            }
            else
            {
                // Digits and all other characters must match exactly.
                if (inputChars[m] != codeChars[m])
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
            return asciiEncoding.GetBytes(character)[0];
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
            return asciiEncoding.GetString(byteArray);
        }
        else
        {
            throw (new System.Exception("ASCII Code is not valid."));
        }
    }
}
