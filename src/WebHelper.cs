using System.Web;
using System.Web.UI.HtmlControls;

namespace Galrotia.SYNOLIO.Site.Core
{
    /// <summary>
    /// Represents some usefull helper methods.
    /// </summary>
    public static class WebHelper
    {
        /// <summary>
        ///  Handles situation when text should be exposed into UI and have "\r\n" chars changed to "<br>".
        /// </summary>
        public static string AsEncodedHtml(string theString)
        {
            // Encoding comes first so that the inserted "<br />" tags are not escaped themselves.
            // Only Environment.NewLine sequences are replaced, so a lone "\n" is left as it is.
            return HttpUtility.HtmlEncode(theString).Replace(System.Environment.NewLine, "<br />");
        }

        /// <summary>
        /// Encodes string
        /// </summary>
        /// <param name="theString">Some string</param>
        /// <returns>Encoded string</returns>
        public static string EncodeString(string theString)
        {
            return HttpUtility.HtmlEncode(theString);
        }

        /// <summary>
        /// Creates new HtmlGenericControl as div.
        /// </summary>
        /// <param name="className">Name of the class.</param>
        public static HtmlGenericControl GetDiv(string className)
        {
            var result = new HtmlGenericControl("div");
            result.Attributes.Add("class", className);
            return result;
        }

        /// <summary>
        /// Creates new HtmlGenericControl as div with inner text.
        /// </summary>
        /// <param name="className">Name of the class.</param>
        /// <param name="innerText">The inner text.</param>
        public static HtmlGenericControl GetDiv(string className, string innerText)
        {
            var result = new HtmlGenericControl("div");
            result.Attributes.Add("class", className);
            // Inner text is HTML-encoded before it is assigned as InnerHtml, so markup in the text
            // is shown as literal characters.
            result.InnerHtml = AsEncodedHtml(innerText);
            return result;
        }

        /// <summary>
        /// Gets a value indicating whether the specified telephon number wirh prefix is match.
        /// </summary>
        /// <param name="telephonNumberWithPrefix">The telephon number with prefix.</param>
        /// <param name="telephonNumberToCompare">The telephon number to compare.</param>
        /// <param name="telephonNumberPrefix">The telephon number prefix.</param>
        private static bool IsTelephoneNumberMatch(string telephonNumberWithPrefix, string telephonNumberToCompare, string telephonNumberPrefix)
        {
            // Spaces are removed only from the built value, so a stored number that still contains
            // spaces never matches.
            return telephonNumberWithPrefix == string.Format("{0}{1}", telephonNumberPrefix, telephonNumberToCompare).Replace(" ", string.Empty);
        }

        /// <summary>
        /// Gets the display telephone number.
        /// </summary>
        /// <param name="telephoneNumberWithPrefix">The telephone number with prefix.</param>
        /// <param name="telephonNumberPrefix">The telephon number prefix.</param>
        private static string GetDisplayTelephoneNumber(string telephoneNumberWithPrefix, string telephonNumberPrefix)
        {
            // Null, empty or whitespace input is returned unchanged.
            if (string.IsNullOrWhiteSpace(telephoneNumberWithPrefix))
            {
                return telephoneNumberWithPrefix;
            }

            // This throws when the resource prefix is missing, because the prefix is not checked
            // for null.
            var shift = telephonNumberPrefix.Length;
            if (shift > 0)
            {
                // The prefix is stripped only when the number starts with it. For example, prefix
                // "+353" and number "+353 87 1234" give "871234", while a number without the
                // prefix keeps its spaces.
                if (telephoneNumberWithPrefix.Length >= shift && telephoneNumberWithPrefix.Substring(0, shift) == telephonNumberPrefix)
                {
                    return telephoneNumberWithPrefix.Substring(shift, telephoneNumberWithPrefix.Length - shift).Replace(" ", string.Empty);
                }
            }

            return telephoneNumberWithPrefix;
        }

        /// <summary>
        /// Adds appropriate prefix to telephone number before storing it to data storage.
        /// </summary>
        /// <param name="telephoneNumberWithoutPrefix">The telephone number without prefix.</param>
        /// <param name="telephonNumberPrefix">The telephon number prefix.</param>
        public static string GetDataTelephoneNumber(string telephoneNumberWithoutPrefix, string telephonNumberPrefix)
        {
            // Blank input is stored unchanged and gets no prefix.
            if (string.IsNullOrWhiteSpace(telephoneNumberWithoutPrefix))
            {
                return telephoneNumberWithoutPrefix;
            }

            // Spaces are removed before the prefix is added, so "87 123" with prefix "+353"
            // becomes "+353 87123" without the space, that is "+35387123".
            return string.Format("{0}{1}", telephonNumberPrefix, telephoneNumberWithoutPrefix.Replace(" ", string.Empty));
        }

        /// <summary>
        /// Gets a value indicating whether the specified mobile number wirh prefix is match.
        /// </summary>
        /// <param name="mobileNumberWithPrefix">The mobile number with prefix.</param>
        /// <param name="mobileNumberToCompare">The mobile number to compare.</param>
        public static bool IsMobileNumberMatch(string mobileNumberWithPrefix, string mobileNumberToCompare)
        {
            // The prefix comes from the global resource file, so it can vary by culture.
            var telephonNumberPrefix = (string)HttpContext.GetGlobalResourceObject("Resource", "MobilePhoneDataPrefix");
            return IsTelephoneNumberMatch(mobileNumberWithPrefix, mobileNumberToCompare, telephonNumberPrefix);
        }

        /// <summary>
        /// Gets the display mobile number.
        /// </summary>
        /// <param name="mobileNumberWithPrefix">The mobile number with prefix.</param>
        public static string GetDisplayMobileNumber(string mobileNumberWithPrefix)
        {
            var telephonNumberPrefix = (string)HttpContext.GetGlobalResourceObject("Resource", "MobilePhoneDataPrefix");
            return GetDisplayTelephoneNumber(mobileNumberWithPrefix, telephonNumberPrefix);
        }

        /// <summary>
        /// Gets the display home phone number 1.
        /// </summary>
        /// <param name="homePhoneNumber1WithPrefix">The home phone number 1 with prefix.</param>
        public static string GetDisplayHomePhoneNumber1(string homePhoneNumber1WithPrefix)
        {
            var telephonNumberPrefix = (string)HttpContext.GetGlobalResourceObject("Resource", "HomePhoneNumber1DataPrefix");
            return GetDisplayTelephoneNumber(homePhoneNumber1WithPrefix, telephonNumberPrefix);
        }

        /// <summary>
        /// Gets the display home phone number 2.
        /// </summary>
        /// <param name="homePhoneNumber2WithPrefix">The home phone number 2 with prefix.</param>
        public static string GetDisplayHomePhoneNumber2(string homePhoneNumber2WithPrefix)
        {
            var telephonNumberPrefix = (string)HttpContext.GetGlobalResourceObject("Resource", "HomePhoneNumber2DataPrefix");
            return GetDisplayTelephoneNumber(homePhoneNumber2WithPrefix, telephonNumberPrefix);
        }

        /// <summary>
        /// Gets the display work phone number.
        /// </summary>
        /// <param name="workPhoneNumberWithPrefix">The work phone number with prefix.</param>
        public static string GetDisplayWorkPhoneNumber(string workPhoneNumberWithPrefix)
        {
            var telephonNumberPrefix = (string)HttpContext.GetGlobalResourceObject("Resource", "WorkPhoneNumberDataPrefix");
            return GetDisplayTelephoneNumber(workPhoneNumberWithPrefix, telephonNumberPrefix);
        }

        /// <summary>
        /// Adds appropriate prefix to mobile phone number before storing it to data storage.
        /// </summary>
        /// <param name="mobileNumberWithoutPrefix">The mobile number without prefix.</param>
        public static string GetDataMobileNumber(string mobileNumberWithoutPrefix)
        {
            var telephonNumberPrefix = (string)HttpContext.GetGlobalResourceObject("Resource", "MobilePhoneDataPrefix");
            return GetDataTelephoneNumber(mobileNumberWithoutPrefix, telephonNumberPrefix);
        }

        /// <summary>
        /// Adds appropriate prefix to home phone number 1 before storing it to data storage.
        /// </summary>
        /// <param name="homePhoneNumber1WithoutPrefix">The home phone number 1 without prefix.</param>
        public static string GetDataHomePhoneNumber1(string homePhoneNumber1WithoutPrefix)
        {
            var telephonNumberPrefix = (string)HttpContext.GetGlobalResourceObject("Resource", "HomePhoneNumber1DataPrefix");
            return GetDataTelephoneNumber(homePhoneNumber1WithoutPrefix, telephonNumberPrefix);
        }

        /// <summary>
        /// Adds appropriate prefix to home phone number 2 before storing it to data storage.
        /// </summary>
        /// <param name="homePhoneNumber2WithoutPrefix">The home phone number 2 without prefix.</param>
        public static string GetDataHomePhoneNumber2(string homePhoneNumber2WithoutPrefix)
        {
            var telephonNumberPrefix = (string)HttpContext.GetGlobalResourceObject("Resource", "HomePhoneNumber2DataPrefix");
            return GetDataTelephoneNumber(homePhoneNumber2WithoutPrefix, telephonNumberPrefix);
        }

        /// <summary>
        /// Adds appropriate prefix to work phone number before storing it to data storage.
        /// </summary>
        /// <param name="workPhoneNumberWithoutPrefix">The work phone number without prefix.</param>
        public static string GetDataWorkPhoneNumber(string workPhoneNumberWithoutPrefix)
        {
            var telephonNumberPrefix = (string)HttpContext.GetGlobalResourceObject("Resource", "WorkPhoneNumberDataPrefix");
            return GetDataTelephoneNumber(workPhoneNumberWithoutPrefix, telephonNumberPrefix);
        }
    }
}
