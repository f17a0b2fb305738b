/*
 * Property annotations that each hand out one business rule. AutoValidator looks up every
 * ValidationAttribute on each public property of the object. The first time EnsureAll reaches that
 * property, it appends each attribute's Rule to the property's RuleContainer, after any rules
 * registered through Ensure. Every Rule getter builds a new rule object. Attributes with arguments
 * keep them in a field and pass them to the rule's constructor.
 */
using System;

namespace NEnsure{

  /// <summary>
  /// Derived attributes inherit this usage: they may only be placed on properties and, by the
  /// AttributeUsage default, each kind at most once per property.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public abstract class ValidationAttribute : Attribute
  {
    public abstract IBusinessRule Rule {get;}    
  }

  public class USPhoneAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new USPhoneRule(); }
    }
  }

  public class UsernameAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new UsernameRule(); }
    }
  }

  public class UrlPartAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new UrlPartRule(); }
    }
  }

  public class SSNAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return  new SSNRule(); }
    }
  }

  public class RegexAttribute : ValidationAttribute
  {
    private readonly string _pattern;

    public override IBusinessRule Rule
    {
      // A null pattern becomes an empty one inside RegexRule, and an empty pattern matches every
      // string, so no string value breaks the rule.
      get { return new RegexRule(_pattern); }
    }

    public RegexAttribute(string pattern)
    {
      _pattern = pattern;   
    }
  }

  public class NumericOnlyAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new NumericOnlyRule(); }
    }
  }

  public class NameAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new NameRule(); }
    }
  }

  public class MinLengthAttribute : ValidationAttribute
  {
    private readonly int _minLength;

    public override IBusinessRule Rule
    {
      get { return new MinLengthRule(_minLength); }
    }

    public MinLengthAttribute(int minLength)
    {
      _minLength = minLength;
    }
  }

  public class MaxLengthAttribute : ValidationAttribute
  {
    private readonly int _maxLength;

    public override IBusinessRule Rule
    {
      get { return new MaxLengthRule(_maxLength); }
    }

    public MaxLengthAttribute(int maxLength)
    {
      _maxLength = maxLength;
    }
  }
  
  public class EmailAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new EmailRule(); }
    }
  }

  public class ContainsDigitAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new ContainsDigitRule(); }
    }
  }
  
  public class ContainsAlphaAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new ContainsAlphaRule(); }
    }
  }

  public class AlphaOnlyAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new AlphaOnlyRule(); }
    }
  }

  public class ZipCodeAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new ZipCodeRule(); }
    }
  }

  public class AlphaNumericAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      get { return new AlphaNumericRule(); }
    }
  }

  public class MinValueAttribute : ValidationAttribute
  {
    private readonly object _minValue;

    public override IBusinessRule Rule
    {
      // MinValueRule throws InvalidOperationException for a bound that is not IComparable, null
      // included, and it does so when this getter runs, not when the attribute is applied. The
      // bound's boxed type must equal the property's type exactly, so [MinValue(0)] suits only an
      // int property.
      get { return new MinValueRule(_minValue); }
    }

    public MinValueAttribute(object minValue)
    {
      _minValue = minValue;   
    }
  }

  public class RequiredAttribute : ValidationAttribute
  {
    public override IBusinessRule Rule
    {
      // RequiredRule counts null, blank strings, int 0, DateTime.MinValue and Guid.Empty as
      // missing.
      get { return new RequiredRule(); }
    }

  }

  public class MaxValueAttribute : ValidationAttribute
  {
    private readonly object _maxValue;

    public override IBusinessRule Rule
    {
      get { return new MaxValueRule(_maxValue); }
    }

    public MaxValueAttribute(object maxValue)
    {
      _maxValue = maxValue;
    }

  }
}
