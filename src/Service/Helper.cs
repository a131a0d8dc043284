/*
 * Static helpers for the service layer. They map invoice type codes to Lithuanian invoice titles
 * and short series letters, and they parse text into numbers or dates, returning 0 or null on
 * failure. GetMonthDayFolder builds working folders under the current directory and creates them,
 * and the formatters turn an amount into a comma-decimal price or into Lithuanian words with euros
 * and cents. Word conversion runs from doubleToWord, which splits off the cents, through
 * NumWordsWrapper to the recursive NumWords, which spells the whole part group by group.
 * GetMonthDayFolder reports its failures through Logging.LogWrite, and Logging.LogWrite in turn
 * calls GetMonthDayFolder for the log folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;

namespace rensanor.Service
{
    class Helper
    {

        /// <summary>
        /// Returns a dictionary whose single key 1 holds the full invoice title for the given
        /// Klasif.invoiceTypes code. A code that matches no case gives an empty dictionary, so
        /// reading key 1 from it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, string> GetInvoiceType(int itype)
        {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            switch (itype)
            {
                case (int)Klasif.invoiceTypes.PVM_EU_projektai:
                    dict.Add(1, "PVM sąskaita faktūra");
                    break;
                case (int)Klasif.invoiceTypes.EU_projektai:
                    dict.Add(1, "Sąskaita faktūra");
                    break;
                case (int)Klasif.invoiceTypes.advance_NoVAT:
                    dict.Add(1, "Sąskaita išankstiniam apmokėjimui");
                    break;
                case (int)Klasif.invoiceTypes.advance_VAT:
                    dict.Add(1, "PVM Sąskaita išankstiniam apmokėjimui");
                    break;
            }
            return dict;
        }

        /// <summary>
        /// Has the same shape as GetInvoiceType but holds the short series letters. Both project
        /// types map to SF and both advance payment types map to ISF; any other code gives an empty
        /// dictionary.
        /// </summary>
        public static Dictionary<int, string> GetInvoiceShortType(int itype)
        {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            switch (itype)
            {
                case (int)Klasif.invoiceTypes.PVM_EU_projektai:
                    dict.Add(1, "SF");
                    break;
                case (int)Klasif.invoiceTypes.EU_projektai:
                    dict.Add(1, "SF");
                    break;
                case (int)Klasif.invoiceTypes.advance_NoVAT:
                    dict.Add(1, "ISF");
                    break;
                case (int)Klasif.invoiceTypes.advance_VAT:
                    dict.Add(1, "ISF");
                    break;
            }
            return dict;
        }

        /// <summary>
        /// Parses with the current culture. A failed parse and a parsed zero both return 0, so
        /// "abc", "" and "0" give the same result.
        /// </summary>
        public static int TryInt(string val)
        {
            int ret = 0;
            Int32.TryParse(val, out ret);
            if (ret != 0)
            {
                return ret;
            }
            return 0;
        }

        /// <summary>
        /// Unlike TryDecimal, this returns null for text that does not parse, and also for text
        /// that parses to zero, so "0" and "abc" both give null. Parsing follows the current
        /// culture.
        /// </summary>
        public static decimal? TryDecimalNull(string val)
        {
            decimal? ret = null;
            decimal ret2 = 0;
            decimal.TryParse(val, out ret2);
            if (ret2 != 0)
            {
                ret = ret2;
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Parses with the current culture and returns 0 for null, empty or unparsable text, so a
        /// result of 0 can mean either a real zero or a failed parse.
        /// </summary>
        public static decimal TryDecimal(string val)
        {
            decimal? ret = 0;
            decimal ret2 = 0;
            decimal.TryParse(val, out ret2);
            if (ret2 != 0)
            {
                ret = ret2;
                return ret2;
            }
            return 0;
        }

        /// <summary>
        /// Follows the same rule as TryDecimal, but for double: the current culture is used and 0
        /// is returned on failure.
        /// </summary>
        public static double TryDouble(string val)
        {
            double ret = 0;
            double.TryParse(val, out ret);
            if (ret != 0)
            {
                return ret;
            }
            return 0;
        }

        /// <summary>
        /// Null, empty or whitespace input gives null without parsing. DateTime.TryParse leaves
        /// MinValue when it fails, so that value is read as a failure and also gives null; any
        /// other date parsed with the current culture is returned.
        /// </summary>
        public static DateTime? TryDateNull(string date)
        {
            if (!string.IsNullOrWhiteSpace(date))
            {
                DateTime dt = DateTime.MinValue;
                DateTime.TryParse(date, out dt);
                if (dt != DateTime.MinValue)
                {
                    return dt;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a folder path under the working directory, creates the folder if it is missing,
        /// and returns the path with a trailing backslash so callers can append a file name.
        /// Variant 1 gives Year_Month, 2 gives Settings\Day, 3 gives Log\Year_Month and 4 gives
        /// Invoices; null or any other value gives Settings, which is how ToXml reaches the Company
        /// file with variant 0. Month and day are not zero-padded, so the third month gives a
        /// folder ending in _3.
        /// </summary>
        public static string GetMonthDayFolder(int? variant)
        {
            try
            {
                string path = Environment.CurrentDirectory + "\\Settings\\";
                if (variant == 1)
                {
                    path = Environment.CurrentDirectory + "\\" + DateTime.Now.Year + "_" + DateTime.Now.Month + "\\";
                }
                else if (variant == 2)
                {
                    path = path + DateTime.Now.Day + "\\";
                }
                else if(variant==3)
                {
                    path = Environment.CurrentDirectory + "\\Log\\" + DateTime.Now.Year + "_" + DateTime.Now.Month + "\\";
                }
                else if (variant == 4)
                {
                    path = Environment.CurrentDirectory + "\\Invoices\\" ;
                }
                // Directory.CreateDirectory also creates any missing parent folders, so
                // Log\Year_Month is made even when Log does not exist yet.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
            catch (Exception ex)
            {
                // Any failure, such as an access error while creating the folder, is written to
                // the log, and the empty string is returned instead of a path.
                Logging.LogWrite("GetMonthDayFolder" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Formats the number with two decimals in the invariant culture, then joins the whole part
        /// and the decimals with a comma, with no thousands grouping. For example, 1234.5 becomes
        /// "1234.50" and then "1234,50", and -3.456 becomes "-3,46".
        /// </summary>
        public static string doubleToPrice(double n)
        {
            NumberFormatInfo invariantInfo = CultureInfo.InvariantCulture.NumberFormat;
            string[] split = n.ToString("0.00", invariantInfo).Split('.');
            string a = split[0] + ",";
            string b = split[1] ?? "";
            return a + b;
        }

        /// <summary>
        /// The whole part and the cents both come from the invariant two-decimal form, so 12.5
        /// gives "dvylika Eur 50 ct" in any culture. The words for the whole part come from
        /// NumWordsWrapper.
        /// </summary>
        public static string doubleToWord(double n)
        {
            NumberFormatInfo invariantInfo = CultureInfo.InvariantCulture.NumberFormat;
            string[] split = n.ToString("0.00", invariantInfo).Split('.');
            // The "0.00" format gives split[1] exactly two digits, so 7.05 yields " 05 ct".
            string cents = " " + split[1] + " ct";
            // Only the whole part reaches NumWordsWrapper, as a number with no fraction. A
            // negative amount such as -3.2 sends -3 and gets the negative prefix from NumWords.
            return NumWordsWrapper(double.Parse(split[0], invariantInfo)) + " Eur" + cents;
        }

        /// <summary>
        /// Splits n at the point in its current-culture string into a whole part and a fraction.
        /// The fraction digits are read as a whole number, and their count picks the scale word:
        /// where the culture writes a point, 3.25 gives NumWords(3), then " and ", then
        /// NumWords(25) with " hundredths". Fractions longer than seven digits get no fraction
        /// words.
        /// </summary>
        static string NumWordsWrapper(double n)
        {
            string words = "";
            double intPortion;
            double fraction = 0;
            // Zero returns this fixed word before any splitting, so doubleToWord of 0.40 gets it
            // for the whole part.
            if (n == 0)
            {
                return "zero";
            }
            try
            {
                // When the string has no point, as for any whole number or in a culture with a
                // comma separator, reading splitValue[1] throws. The catch then keeps n unsplit as
                // intPortion with a fraction of 0, which is the path that calls from doubleToWord
                // take.
                string[] splitValue = n.ToString().Split('.');
                intPortion = double.Parse(splitValue[0]);
                fraction = double.Parse(splitValue[1]);
            }
            catch (Exception Ex)
            {
                string Message = Ex.Message;
                intPortion = n;
            }
            words = NumWords(intPortion);
            if (fraction > 0)
            {
                if (words != "")
                {
                    words += " and ";
                }
                switch (fraction.ToString().Length)
                {
                    case 1:
                        words += NumWords(fraction) + " tenths";
                        break;
                    case 2:
                        words += NumWords(fraction) + " hundredths";
                        break;
                    case 3:
                        words += NumWords(fraction) + " thousandths";
                        break;
                    case 4:
                        words += NumWords(fraction) + " ten-thousandths";
                        break;
                    case 5:
                        words += NumWords(fraction) + " hundred-thousandths";
                        break;
                    case 6:
                        words += NumWords(fraction) + " millionths";
                        break;
                    case 7:
                        words += NumWords(fraction) + " ten-millionths";
                        break;
                }
            }
            return words;
        }

        /// <summary>
        /// Spells a whole amount recursively. A negative n gets a prefix and is flipped first.
        /// Groups of a million and above are then taken from the largest power down, each count
        /// spelled by a call to this method, followed by thousands with their Lithuanian case
        /// rules, then hundreds, tens and ones. The int casts mean only the whole part of n is
        /// spelled.
        /// </summary>
        static string NumWords(double n) //converts double to words
        {
            // Holds the words for 1 to 19 in order, read at index n - 1, so 15 reads index 14.
            string[] numbersArr = new string[]
                {
                "vienas",
                "du",
                "trys",
                "keturi",
                "penki",
                "šeši",
                "septyni",
                "aštuoni",
                "devyni",
                "dešimt",
            "vienuolika",
                "dvylika",
                "trylika",
                "keturiolika",
                "penkiolika",
                "šešiolika",
                "septyniolika",
                "aštuoniolika",
                "devyniolika"
                };
            // Holds the words for 20 to 90 by tens, read at index n / 10 - 2, so 45 reads index 2.
            string[] tensArr = new string[]
                {
                "dvidešimt",
                "trisdešimt",
                "keturiasdešimt",
                "penkiasdešimt",
                "šešiasdešimt",
                "septyniasdešimt",
                "aštuoniasdešimt",
                "devyniasdešimt"
                };
            // Holds the scale words, read at index pow / 3 - 1, so 10^6 reads index 1 and 10^9
            // reads index 2.
            string[] suffixesArr = new string[]
                {
                    "tūkstantis",
                    "milijonas",
                    "milijardų",
                    "trillion",
                    "quadrillion",
                    "quintillion",
                    "sextillion",
                    "septillion",
                    "octillion",
                    "nonillion",
                    "decillion",
                    "undecillion",
                    "duodecillion",
                    "tredecillion",
                    "Quattuordecillion",
                    "Quindecillion",
                    "Sexdecillion",
                    "Septdecillion",
                    "Octodecillion",
                    "Novemdecillion",
                    "Vigintillion"
                };

            string words = "";

            //negative numbers:
            if (n < 0)
            {
                words += "negative ";
                n *= -1;
            }

            // Set once a tens word is written, so that the ones word is then added with its own
            // leading space.
            bool tens = false;
            //break bigger numbers into thousands, mils, bils, trils:
            for (int pow = (suffixesArr.Length + 1) * 3; pow > 3; pow -= 3)
            {
                // The loop covers 10^66 down to 10^6 in steps of three powers; thousands are
                // handled below with their own case rules. For 2500000, pow 6 matches, the count 2
                // is spelled, and n becomes 500000.
                double pow2 = Math.Pow(10, pow);
                if (n >= pow2)
                {
                    // A trailing space is added only when a remainder follows, so an exact 3000000
                    // ends without one.
                    if (n % pow2 > 0)
                    {
                        words += (NumWords(Math.Floor(n / pow2)) + " " + suffixesArr[(pow / 3) - 1] + " ");
                    }
                    else if (n % pow2 == 0)
                    {
                        words += (NumWords(Math.Floor(n / pow2)) + " " + suffixesArr[(pow / 3) - 1] + "");
                    }
                    n %= pow2;
                }
            }
            //break thousands:
            if (n >= 1000)
            {
                // The thousands word follows the last digits of the count: 10 to 19 and a last digit
                // 0 take tūkstančių, a last digit 1 takes tūkstantis, 2 to 9 take tūkstančiai. For
                // example, 12000 gives "dvylika tūkstančių", 22000 "dvidešimt du tūkstančiai".
                if (((int)n / 1000) % 10 == 0 || ((int)n / 1000) % 100 / 10 == 1)
                {
                    // After the loop n is below 10^6, so the int casts in these conditions stay in
                    // range. Here too, the trailing space is added only when hundreds or smaller
                    // parts follow.
                    if (n % 1000 > 0)
                    {
                        words += (NumWords(Math.Floor(n / 1000)) + " tūkstančių ");
                    }
                    else
                    {
                        words += (NumWords(Math.Floor(n / 1000)) + " tūkstančių");
                    }
                }
                else if(((int)n / 1000) % 10 > 1)
                {
                    if (n % 1000 > 0)
                    {
                        words += (NumWords(Math.Floor(n / 1000)) + " tūkstančiai ");
                    }
                    else
                    {
                        words += (NumWords(Math.Floor(n / 1000)) + " tūkstančiai");
                    }
                }
                else
                {
                    // This branch is reached when the last digit of the count is 1 and the count
                    // does not end in 11, as in 1000, 21000 or 101000.
                    if (n % 1000 > 0)
                    {
                        words += (NumWords(Math.Floor(n / 1000)) + " tūkstantis ");
                    }
                    else
                    {
                        words += (NumWords(Math.Floor(n / 1000)) + " tūkstantis");
                    }
                   
                }

                // Keeps the part below a thousand, so 12345 continues as 345.
                n %= 1000;
            }
            //break hundreds:
            if (0 <= n && n <= 999)
            {
                // Hundreds take šimtas for a count of 1 and šimtai above it, so 345 gives "trys
                // šimtai" and leaves 45.
                if ((int)n / 100 > 0)
                {
                    if (Math.Floor(n / 100) > 1)
                    {
                        words += (NumWords(Math.Floor(n / 100)) + " šimtai"); // 100

                    }
                    else
                    {
                        words += (NumWords(Math.Floor(n / 100)) + " šimtas"); // 100
                    }

                    n %= 100;
                }
                //break tens:
                if ((int)n / 10 > 1)
                {
                    // Only 20 to 99 reach the tens step; 10 to 19 fall through to the ones step,
                    // which has its own words for them. A space separates the tens word from
                    // earlier words unless one is already there.
                    if (words != "" && !words.EndsWith(" "))
                    {
                        words += " ";
                    }

                    words += tensArr[(int)n / 10 - 2];
                    tens = true;
                    n %= 10;
                }
                //break ones:
                if (n < 20 && n > 0)
                {
                    // When a tens word was written, the separating space comes from the expression
                    // below instead, so 45 becomes "keturiasdešimt penki".
                    if (words != "" && tens == false && !words.EndsWith(" "))
                    {
                        words += " ";
                    }
                    // For n between 0 and 1, such as 0.5, the index is -1; the catch drops the
                    // error and no ones word is added.
                    try
                    {
                        words += (tens) ? (" " + numbersArr[(int)n - 1]) : numbersArr[(int)n - 1];
                    }
                    catch (Exception Ex)
                    {
                        string Message = Ex.Message;
                    }
                    n -= Math.Floor(n);
                }
            }
            return words;
        }
    }
}
