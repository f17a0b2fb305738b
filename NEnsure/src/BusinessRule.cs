namespace NEnsure
{
  /// <summary>
  /// Base of the rules in ValidationRules.cs: their Key is the RuleKey, and their Error is the
  /// ErrorFormat until another format is set.
  /// </summary>
  public abstract class BusinessRule
  {
    private string _errorFormat;

    public abstract string Error { get; }

    public abstract string Key { get; }

    public string RuleKey
    {
      get { return Key; }
    }

    public string ErrorFormat
    {
      get { return _errorFormat ?? Error; }
      set { _errorFormat = value; }
    }
  }
}
