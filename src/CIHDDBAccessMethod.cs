/*
 * Static helpers that convert between the nullable bool values used in the data model and the
 * codes stored for them: "+"/"-" strings for Rh, "1"/"0" strings or chars, and 0/1 integers. Most
 * methods come as overload pairs, one for each direction. Each is a switch in which null or an
 * unmatched input falls to the default branch and keeps the starting value. That starting value is
 * usually null. Polarity and null handling differ between pairs, so check each pair before
 * changing it.
 */
namespace DataDeal
{
    public class CIHDDBAccessMethod
    {
        /// <summary>
        /// "+" gives true and "-" gives false; null, "" or any other text, such as "+ " with a
        /// trailing space, gives null.
        /// </summary>
        internal static bool? ChangeBloodTypeRH(string strBloodTypeRH)
        {
            bool? tmpbIsBloodTypeRH = null;
            switch (strBloodTypeRH)
            {
                case "+":
                    tmpbIsBloodTypeRH = true;
                    break;
                case "-":
                    tmpbIsBloodTypeRH = false;
                    break;
                default:
                    break;
            }
            return tmpbIsBloodTypeRH;
        }
        /// <summary>
        /// Inverse of the string overload: true gives "+", false gives "-", and null gives a null
        /// string, so all three states survive a round trip.
        /// </summary>
        internal static string ChangeBloodTypeRH(bool? bBloodTypeRH)
        {
            string strBloodTypeRH = null;
            switch (bBloodTypeRH)
            {
                case true:
                    strBloodTypeRH = "+";
                    break;
                case false:
                    strBloodTypeRH = "-";
                    break;
                default:
                    break;
            }
            return strBloodTypeRH;

        }
        /// <summary>
        /// The result is not nullable: only the exact string "1" yields true, while null, "0", ""
        /// or " 1" all yield false, so a missing value reads the same as a no.
        /// </summary>
        internal static bool ChangeBloodMatch(string strBloodMatch) {
            bool tmpbBloodMatch = false;
            if (strBloodMatch == "1")
            {
                tmpbBloodMatch = true;
            }
            else {
                tmpbBloodMatch = false;
            }

            return tmpbBloodMatch;
    }
          /// <summary>
          /// '1' reads as true and '0' as false; null or any other character, for example 'Y',
          /// gives null.
          /// </summary>
          internal static bool? ChangebIsAbnormal(char? chIsAbnormal)
        {
            bool? tmpbIsAbnormal = null;
            switch (chIsAbnormal)
            {
                case '1':
                    tmpbIsAbnormal = true;
                    break;
                case '0':
                    tmpbIsAbnormal = false;
                    break;
                default:
                    break;
            }
            return tmpbIsAbnormal;
        }
        internal static char? ChangebIsAbnormal(bool? bIsAbnormal)
        {
            char? chIsAbnormal = null;
            switch (bIsAbnormal)
            {
                case false:
                    chIsAbnormal = '0';
                    break;
                case true:
                    chIsAbnormal = '1';
                    break;
                default:
                    break;
            }
            return chIsAbnormal;
        }
        /// <summary>
        /// The polarity is the reverse of ChangebIsAbnormal: '1' gives false and '0' gives true,
        /// while null or another character gives null.
        /// </summary>
        internal static bool? ChangebIsAvailable(char? chIsAvailable)
        {
            bool? tmpbIsAvailable = null;
            switch (chIsAvailable)
            {
                case '1':
                    tmpbIsAvailable =false;
                    break;
                case '0':
                    tmpbIsAvailable = true;
                    break;
                default:
                    break;
            }
            return tmpbIsAvailable;
        }
        /// <summary>
        /// Uses the same reversed encoding as the char overload, true to '0' and false to '1', so a
        /// value written here reads back unchanged.
        /// </summary>
        internal static char? ChangebIsAvailable(bool? bIsAvailable)
        {
            char? chIsAvailable = null;
            switch (bIsAvailable)
            {
                case false:
                    chIsAvailable = '1';
                    break;
                case true:
                    chIsAvailable = '0';
                    break;
                default:
                    break;
            }
            return chIsAvailable;
        }
       internal static int? ChangebIsAckIndicator(bool? bIsAckIndicator)
        {
            int? nIsAckIndicator =null;
            switch (bIsAckIndicator)
            {
                case false:
                    nIsAckIndicator = 0;
                    break;
                case true:
                    nIsAckIndicator = 1;
                    break;
                default:
                    break;
            }
            return nIsAckIndicator;
        }
       /// <summary>
       /// Unlike the other readers, this returns a non-nullable bool that starts as true. So 1,
       /// null and any unmatched integer such as 2 all yield true, and only 0 yields false. A null
       /// written by the other overload therefore reads back as true.
       /// </summary>
       internal static bool ChangebIsAckIndicator(int? nIsAckIndicator)
       {
           bool bIsAckIndicator = true;
           switch (nIsAckIndicator)
           {
               case 1:
                   bIsAckIndicator = true;
                   break;
               case 0:
                   bIsAckIndicator = false;
                   break;
               default:
                   break;
           }
           return bIsAckIndicator;
       }
       internal static int? ChangebValid(bool? bValid)
       {
           int? nIsValid = null;
           switch (bValid)
           {
               case false:
                   nIsValid = 0;
                   break;
               case true:
                   nIsValid = 1;
                   break;
               default:
                   break;
           }
           return nIsValid;
       }
       /// <summary>
       /// Only 0 and 1 are recognised; null or any other integer, for example -1, gives null.
       /// ChangebValid writes the matching values.
       /// </summary>
       internal static bool? ChangebIsValid(int? nIsValid)
       {
           bool? bIsValid = null;
           switch (nIsValid)
           {
               case 0:
                   bIsValid = false;
                   break;
               case 1:
                   bIsValid = true;
                   break;
               default:
                   break;
           }
           return bIsValid;
       }
        internal static char? ChangebNeedMessageAlert(bool? bNeedMessageAlert)
        {
            char? chNeedMessageAlert = null;
            switch (bNeedMessageAlert)
            {
                case false:
                    chNeedMessageAlert = '0';
                    break;
                case true:
                    chNeedMessageAlert = '1';
                    break;
                default:
                    break;
            }
            return chNeedMessageAlert;
        }
        /// <summary>
        /// '1' reads as true and '0' as false, anything else as null, matching the '0'/'1' encoding
        /// written by the overload above.
        /// </summary>
        internal static bool? ChangebNeedMessageAlert(char? chNeedMessageAlert)
        {
            bool? bNeedMessageAlert = null;
            switch (chNeedMessageAlert)
            {
                case '1':
                    bNeedMessageAlert = true;
                    break;
                case '0':
                    bNeedMessageAlert = false;
                    break;
                default:
                    break;
            }
            return bNeedMessageAlert;
        }
    }
}
