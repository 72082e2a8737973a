/*
 * Checks typed-in numbers, telephone numbers and bus addresses, and turns a byte buffer into a
 * call-number string. The telephone and bus-address checks show each failure in a Windows Forms
 * warning box built from TKAdaptStringResources strings and then return false, so callers only act
 * on the boolean. The numeric check fails silently. validateTextAsTelefonNumber handles empty
 * input itself and passes non-empty text to checkValidTelephonNumber, which shows its own
 * messages.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;


namespace TKAdapterPC
{
    public static class DataValidation
    {
        /// <summary>
        /// Returns true when str is a whole number from min to max, both included; false for empty
        /// text, text that is not a number, or a number outside the bounds. Shows no warning.
        /// </summary>
        public static bool validateTextAsNumber(String str, uint max, uint min)
        {
            uint number;
            // TryParse fails on null or empty text, decimals, negative values and values above
            // uint.MaxValue, so each of these returns false. Arguments come max before min:
            // validateTextAsNumber("300", 255, 0) returns false.
            if (uint.TryParse(str, out number) == false)
                return false;

            return number >= min && number <= max;
        }

        public static bool validateTextAsTelefonNumber(String str, uint callnum, uint indexAtt, bool emptyOK)
        {
            // Whitespace-only text counts as empty here, so it passes when emptyOK is set and
            // otherwise shows the missing-number warning.
            if (String.IsNullOrWhiteSpace(str) == true)
            {
                if (emptyOK)
                    return true;

                // An indexAtt of zero selects the master wording. Any higher value names that
                // attendee, and callnum is appended to either message.
                if (indexAtt > 0)
                {
                    System.Windows.Forms.MessageBox.Show(TKAdaptStringResources.ResourceManager.GetString("Pleaseenterattendee") + indexAtt.ToString() + TKAdaptStringResources.ResourceManager.GetString("callnumber") + callnum.ToString(),
                                                         TKAdaptStringResources.ResourceManager.GetString("Error"),
                                                         System.Windows.Forms.MessageBoxButtons.OK,
                                                         System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(TKAdaptStringResources.ResourceManager.GetString("Pleaseentermaster") + TKAdaptStringResources.ResourceManager.GetString("callnumber") + callnum.ToString(),
                                                         TKAdaptStringResources.ResourceManager.GetString("Error"),
                                                         System.Windows.Forms.MessageBoxButtons.OK,
                                                         System.Windows.Forms.MessageBoxIcon.Warning);
                }
                return false;
            }

            // No message is needed here because checkValidTelephonNumber shows its own warning
            // before it returns false.
            if (checkValidTelephonNumber(str) == false)
                return false;


            return true;
        }

        private static bool checkValidTelephonNumber(String telefonNum)
        {
            //Check length
            if (telefonNum.Length > 24)
            {
                // The length check runs before the pattern, so a 25-character number gets the
                // too-long message rather than the format message. It also caps the whole string
                // at 24 characters, although the pattern's prefixes alone would allow 28.
                System.Windows.Forms.MessageBox.Show(TKAdaptStringResources.ResourceManager.GetString("Telephonenumbertoolong"),
                    TKAdaptStringResources.ResourceManager.GetString("Error"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            //^                         Start anchor
            //(                         Start capture group #1 – validate number
            //    (\*){0,2}             Repeat '*' 0-2 times
            //    (\+){0,1}             Repeat '+' 0-1 times
            //    (\#){0,1}             Repeat '#' 0-1 times
            //    [0-9/\.\s\-]{1,24}    Repeat character class 1-24 times
            //)                         End capture group
            //$                         End anchor
            string strRegex = @"^((\*){0,2}(\+){0,1}(\#){0,1}[0-9/\.\s\-]{1,24})$";
            // Example: "**+#030 123-45" matches. "+49 (30)" fails because parentheses are outside
            // the character class, and "+*1" fails because stars must come before the plus.
            Regex re = new Regex(strRegex);
            if (re.IsMatch(telefonNum))
                return true;
            else
            {
                System.Windows.Forms.MessageBox.Show(TKAdaptStringResources.ResourceManager.GetString("TelephonenumwrongFormat"),
                    TKAdaptStringResources.ResourceManager.GetString("Error"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
        }

        

        /// <summary>
        /// Null or empty fails with one message; any other text must parse as a
        /// MeltenexAnalogAddress, where a null result counts as a wrong format.
        /// </summary>
        public static bool validateTextAsBusaddress(String busaddr, uint index)
        {
            if (String.IsNullOrEmpty(busaddr))
            {
                System.Windows.Forms.MessageBox.Show(TKAdaptStringResources.ResourceManager.GetString("Thebusaddressofatt") + index + TKAdaptStringResources.ResourceManager.GetString("isempty"),
                    TKAdaptStringResources.ResourceManager.GetString("Error"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // Unlike the telephone check, the test above lets whitespace-only text through, so
            // Parse decides it. The attendee index appears in both warnings.
            MeltenexAnalogAddress analogAddr = MeltenexAnalogAddress.Parse(busaddr);
            if (analogAddr != null)
                return true;
            else
            {
                System.Windows.Forms.MessageBox.Show(TKAdaptStringResources.ResourceManager.GetString("Thebusaddressofatt") + index + TKAdaptStringResources.ResourceManager.GetString("haswrongformat"),
                    TKAdaptStringResources.ResourceManager.GetString("Error"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
        }

        public static String convertByteArrToCallNumString(byte[] ba)
	    {
		    String s = "";
		    // Reads at most the 24 bytes at offsets 4 to 27. The array needs at least 28 bytes
		    // unless a byte of 153 ends the loop earlier, otherwise indexing throws.
		    for(uint i = 4; i < 28; i++)
		    {
			    // A byte of 153 ends the number, while bytes from 127 upward are skipped rather
			    // than ending it. Example: offsets 4 to 7 holding 49, 50, 200, 153 give "12".
			    if(ba[i] == 153)
				    break;
			    // Convert.ToChar maps each byte below 127 to the character with that code, so
			    // control bytes below 32 are kept as well.
			    if(ba[i] < 127)
				    s += System.Convert.ToChar(ba[i]);
		    }
		

		    return s;
	    }

    }
}
