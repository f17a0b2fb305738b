/*
 * Base for validatable objects that reruns Validate only when needed. IsValid sums the public
 * property hash codes into a key, compares it with the key stored at the last run, and validates
 * again only when the two differ.
 */
using System.Reflection;

namespace NEnsure
{
  public abstract class ValidateBase : IValidate
  {
    private readonly BrokenRuleList _brokenRules;
    private int _keyAtValidation;

    public BrokenRuleList BrokenRules
    {
      get { return _brokenRules;} 
    }

    /// <summary>
    /// Left out of the key because CalculateKey reads every property not marked this way, so
    /// hashing IsValid would call back into itself.
    /// </summary>
    [DoNotHash]
    public bool IsValid
    {
      get
      {
        var currentKey = GetValidationKey();
        if (currentKey != _keyAtValidation)
        {
          Validate();
          _keyAtValidation = currentKey;
        }
        return (_brokenRules.Count == 0); 
      }
    }

    public ValidateBase()
    {
      _brokenRules = new BrokenRuleList();
    }

    public bool Contains(string propertyName)
    {
      var property = GetType().GetProperty(propertyName);
      return property != null;
    }

    protected abstract void Validate();
    protected virtual int GetValidationKey()
    {
      return ValidationUtility.CalculateKey(this);
    }
  }
}
