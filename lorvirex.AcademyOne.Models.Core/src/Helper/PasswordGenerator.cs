/*
 * Builds a pronounceable lowercase password from consonant-vowel pairs drawn with the
 * cryptographic random number generator.
 */
using System.Security.Cryptography;

/// <summary>
/// Diese Klasse erstellt ein Passwort, welches aussprechbar ist.
/// </summary>

namespace lorvirex.AcademyOne.Models.Core.Helper
{
    public class PasswordGenerator
    {
        public static string GetMnemonic(int length)
        {
            string pWord = string.Empty;

            // password length needs to be even
            if (length % 2 != 0)
            {
                // Odd lengths round up, so 7 yields 8 characters, since each loop step appends
                // two; zero or negative lengths give an empty string.
                length++;
            }

            char[] consonants = new char[] { 'b', 'c', 'd', 'f', 'g', 'h',
                'j', 'k', 'l', 'm', 'n', 'p', 'q', 'r',
                's', 't', 'v', 'w', 'x', 'y', 'z' };
            char[] vowels = new char[] { 'a', 'e', 'i', 'o', 'u' };

            for (int i = 0; i < (length / 2); i++)
            {
                // The upper bounds 21 and 5 are exclusive and equal the array lengths, so every
                // letter can be drawn.
                pWord += consonants[RandomNumberGenerator.GetInt32(0, 21)];
                pWord += vowels[RandomNumberGenerator.GetInt32(0, 5)];
            }

            return pWord;
        }
    }
}
