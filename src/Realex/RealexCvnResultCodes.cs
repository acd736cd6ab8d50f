/*
 * Names the one-letter CVN result codes, from matched through not processed, as read-only static
 * properties so that callers compare against names rather than bare letters.
 */
namespace Galrotia.SYNOLIO.Site.Core.Realex
{
  public static class RealexCvnResultCodes
  {
    #region Constants and Fields

    /// <summary>
    /// Results are compared against these exact single uppercase letters.
    /// </summary>
    private const string cvvMatched = "M";
    private const string cvvNotMatched = "N";
    private const string cvvNotCheckedCircumstances = "I";
    private const string cvvNotCheckedIssuerNotCertified = "U";
    private const string cvvNotProcessed = "P";

    #endregion

    #region Static Properties

    public static string CvvMatched
    {
      get
      {
        return cvvMatched;
      }
    }

    public static string CvvNotMatched
    {
      get
      {
        return cvvNotMatched;
      }
    }

    public static string CvvNoCheckedCircumstances
    {
      get
      {
        return cvvNotCheckedCircumstances;
      }
    }

    public static string CvvNotCheckedIssuerNotCertified
    {
      get
      {
        return cvvNotCheckedIssuerNotCertified;
      }
    }

    public static string CvvNotProcessed
    {
      get
      {
        return cvvNotProcessed;
      }
    }

    #endregion
  }
}
