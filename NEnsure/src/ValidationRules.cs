/*
 * Business rules that each decide whether one property value breaks them, and each supply a Key
 * and an Error text with placeholders in braces. Most derive from RegexRule and differ only by
 * pattern: anchored patterns (^…$) must match the whole string, while unanchored ones pass on a
 * match anywhere in it. The length, value and required rules test the value directly. Their object
 * overloads handle null and type checks first, and where a string overload exists, strings go on
 * to it.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace NEnsure
{
  #region regex

  /// <summary>
  /// Represents a rule that will fail if the value does not match the provided .Net regex expression.
  /// </summary>
  public class RegexRule : BusinessRule, IBusinessRule<string>
  {
    private string _pattern;

    public override string Error
    {
      get { return "Property {key} with value of {value} does not match pattern: " + _pattern; }
    }

    public override string Key
    {
      get { return "RegexRule"; }
    }

    public RegexRule(string pattern)
    {
      if (pattern == null)
      {
        _pattern = String.Empty;
      }
      else
      {
        _pattern = pattern;
      }
    }

    /// <summary>
    /// Null is tested as an empty string. Only values whose runtime type is exactly string go on;
    /// anything else throws InvalidOperationException.
    /// </summary>
    public bool IsBrokenBy(object value)
    {
      if (value != null)
      {
        if (value.GetType() == typeof(string))
        {
          // The string overload is virtual, so overrides in derived rules also apply on this path.
          return IsBrokenBy(value as string);          
        }
        else
        {
          throw new InvalidOperationException(Key + " can only operate on strings.");
        }
      }
      else
      {
        return IsBrokenBy(String.Empty);  
      }
      
    }

    public virtual bool IsBrokenBy(string value)
    {
      if (value == null)
      {
        value = String.Empty;
      }
      // Regex.IsMatch searches the whole input, so an unanchored pattern passes on any match
      // inside it; the rule breaks only when there is no match at all.
      return !Regex.IsMatch(value, _pattern);
    }
  }

  public class USPhoneRule : RegexRule
  {
    public override string Error
    {
      get { return "{value} is not a valid phone. It has to be of format: ddd-ddd-dddd"; }
    }

    public override string Key
    {
      get { return "USPhoneRule"; }
    }

    /// <summary>
    /// The area code and the separators are optional, and the whole pattern may match nothing:
    /// "555-123-4567", "555.1234", "5551234567" and "" all pass, while "55-1234" breaks the rule.
    /// </summary>
    public USPhoneRule()
      : base(@"^((\d{3}[\-.]?)?\d{3}[\-.]?\d{4})?$")
    {
    }
  }

  public class UsernameRule : RegexRule
  {
    public override string Error
    {
      get { return "{value} is not a valid username. Usernames can only contain letters, digits, dashes [-], or underscores [_]."; }
    }

    public override string Key
    {
      get { return "UsernameRule"; }
    }

    /// <summary>
    /// Letters, digits, underscores and dashes in any number, so "" and null pass; "john doe"
    /// breaks on the space.
    /// </summary>
    public UsernameRule()
      : base(@"^[a-zA-Z0-9_\-]*$")
    {
    }
  }

  public class UrlPartRule : RegexRule
  {
    public override string Error
    {
      get { return "{value} is not a valid url part; it can only contain letters, digits, underscores [-], and dashes [-]."; }
    }

    public override string Key
    {
      get { return "UrlPartRule"; }
    }

    public UrlPartRule()
      : base(@"^[a-zA-Z0-9\-_]*$")
    {
    }
  }

  public class SSNRule : RegexRule
  {
    public override string Error
    {
      get { return "{value} is not a valid social security number."; }
    }

    public override string Key
    {
      get { return "SSNRule"; }
    }

    /// <summary>
    /// Both dashes are independently optional, so "123-45-6789", "123456789" and "12345-6789" all
    /// pass. The pattern requires digits, so "" and null (tested as "") break the rule.
    /// </summary>
    public SSNRule()
      : base(@"^\d{3}-?\d{2}-?\d{4}$")
    {
    }
  }

  public class NumericOnlyRule : RegexRule
  {
    public override string Error
    {
      get { return "Property {name} can only contain numbers. You entered: {value}."; }
    }

    public override string Key
    {
      get { return "NumericOnlyRule"; }
    }

    /// <summary>
    /// ASCII digits only; "" passes, while "-5" and "1.5" break the rule.
    /// </summary>
    public NumericOnlyRule() : base(@"^[0-9]*$")
    {
    }
  }

  public class NameRule : RegexRule
  {
    public override string Error
    {
      get { return "{value} is not a valid name."; }
    }

    public override string Key
    {
      get { return "NameRule"; }
    }

    /// <summary>
    /// ASCII letters and dashes only: "Mary-Ann" passes, "Mary Ann" and "O'Neil" break the rule,
    /// and "" passes.
    /// </summary>
    public NameRule() 
      : base(@"^[a-zA-Z\-]*$")
    {        
    }
  }

  public class MinLengthRule : BusinessRule, IBusinessRule
  {
    private int _minLength;
    
    public override string Error
    {
      get { return "Property {name} has to be at least " + _minLength + " characters long. You entered: {value}"; }
    }

    public override string Key
    {
      get { return "MinLengthRule"; }
    }

    public MinLengthRule(int minLength)
    {
      _minLength = minLength;       
    }

    public bool IsBrokenBy(object value)
    {
      if (value == null)
      {
        return _minLength > 0;
      }
      else if (value.GetType() == typeof(string))
      {
        return IsBrokenBy(value as string);
      }
      else
      {
        throw new InvalidOperationException(Key + " can only operate on strings.");
      }
    }

    public bool IsBrokenBy(string value)
    {
      // An empty string never breaks the rule; any other string breaks it when it is shorter than
      // the minimum. With a minimum of 3, "ab" breaks it and "abc" does not.
      if (String.IsNullOrEmpty(value))
      {
        return false;
      }
      return (value.Length < _minLength);    
    }
  }

  public class MaxLengthRule : BusinessRule, IBusinessRule
  {
    private int _maxLength;

    public override string Error
    {
      get { return "Property {name} can be no more than " + _maxLength + " characters long. You entered: {value}"; }
    }

    public override string Key
    {
      get { return "MaxLengthRule"; }
    }

    public MaxLengthRule(int maxLength)
    {
      _maxLength = maxLength;
    }

    public bool IsBrokenBy(object value)
    {
      if (value == null)
      {
        return false;
      }
      else if (value.GetType() == typeof(string))
      {
        return IsBrokenBy(value as string);
      }
      else
      {
        throw new InvalidOperationException(Key + " can only operate on strings.");
      }
    }

    public bool IsBrokenBy(string value)
    {
      // Null and "" never break the rule. With a maximum of 5, "abcde" passes and "abcdef" (6
      // characters) breaks it.
      if (String.IsNullOrEmpty(value))
      {
        return false;
      }
      return value.Length > _maxLength;
    }
  }

  public class EmailRule : RegexRule
  {
    public override string Error
    {
      get { return "{value} is not a valid email."; }
    }

    public override string Key
    {
      get { return "EmailRule"; }
    }

    public EmailRule() : base(@"^([a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4})?$")
    {
    }
  }

  public class ContainsDigitRule : RegexRule
  {
    public override string Error
    {
      get { return "Property {name} must contain a digit [0-9]. You entered: {value}"; }
    }

    public override string Key
    {
      get { return "ContainsDigitRule"; }
    }

    /// <summary>
    /// Unanchored, so one digit anywhere is enough: "abc1" passes, "abc" breaks the rule.
    /// </summary>
    public ContainsDigitRule() : base(@"[0-9]")
    {
    }

    /// <summary>
    /// Null and "" pass here, whereas the base rule would break on "" because the digit search
    /// finds nothing. This override is also reached from IsBrokenBy(object), since that call
    /// dispatches virtually.
    /// </summary>
    public override bool IsBrokenBy(string value)
    {
      if (String.IsNullOrEmpty(value))
      {
        return false;
      }
      return base.IsBrokenBy(value);
    }
  }

  public class AlphaNumericRule : RegexRule
  {
    public override string Error
    {
      get { return "Property {name} can only contain letters [a-z, A-Z] or digits [0-9]. You entered: {value}"; }
    }

    public override string Key
    {
      get { return "AlphaNumericRule"; }
    }

    /// <summary>
    /// ASCII letters and digits only; "" passes, "a_1" breaks the rule.
    /// </summary>
    public AlphaNumericRule(): base(@"^[a-zA-Z0-9]*$")
    {
    }
  }

  public class AlphaOnlyRule : RegexRule
  {
    public override string Error
    {
      get { return "Property {name} can only contain letters. You entered: {value}"; }
    }

    public override string Key
    {
      get { return "AlphaOnlyRule"; }
    }

    /// <summary>
    /// ASCII letters only; "" passes, "abc1" breaks the rule.
    /// </summary>
    public AlphaOnlyRule(): base(@"^[a-zA-Z]*$")
    {
    }
  }

  public class ContainsAlphaRule : RegexRule
  {
    public override string Error
    {
      get { return "Property {name} must contain a letter [a-z, A-Z]. You entered: {value}"; }
    }

    public override string Key
    {
      get { return "ContainsAlphaRule"; }
    }

    public ContainsAlphaRule() : base(@"[a-zA-Z]")
    {
    }

    /// <summary>
    /// As in ContainsDigitRule, null and "" pass instead of failing the unanchored letter search.
    /// </summary>
    public override bool IsBrokenBy(string value)
    {
      if (String.IsNullOrEmpty(value))
      {
        return false;
      }
      return base.IsBrokenBy(value);
    }

  }

  public class ZipCodeRule : RegexRule
  {
    public override string Error
    {
      get { return "{value} is not a valid zip code."; }
    }

    public override string Key
    {
      get { return "ZipCodeRule"; }
    }

    /// <summary>
    /// Five digits, optionally followed by a dash and four more: "12345" and "12345-6789" pass,
    /// while "1234" and "123456789" break the rule. There is no override, so "" and null break it
    /// too.
    /// </summary>
    public ZipCodeRule() 
      : base(@"^\d{5}(-\d{4})?$")
    {        
    }
  }

  #endregion

  #region other rules

  public class MinValueRule : BusinessRule, IBusinessRule
  {
    private readonly object _minValue;

    public override string Error
    {
      get { return "{value} can't be less than " + _minValue; }
    }

    public override string Key
    {
      get { return "MinValueRule"; }
    }

    /// <summary>
    /// A bound that is not IComparable, null included, throws InvalidOperationException here, so
    /// every stored bound can be compared.
    /// </summary>
    public MinValueRule(object minValue)
    {
      if (!(minValue is IComparable))
      {
        throw new InvalidOperationException("The given minValue can't be used for comparisons; it does not implement IComparable.");
      }
      _minValue = minValue;
    }

    public bool IsBrokenBy(object value)
    {
      // A null value is left to RequiredRule. Other types must match exactly, with no widening.
      // For example, an int value against a long bound throws.
      if (value == null)
      {
        return false;
      }
      if (value.GetType() != _minValue.GetType())
      {
        throw new ArgumentException("Can't validate value; it's not of type "+_minValue.GetType().Name);
      }
      var comparable = value as IComparable;
      Debug.Assert(comparable != null);

      // A CompareTo result below zero means the value is under the bound; a value equal to the
      // bound passes. With a bound of 10, 9 breaks the rule and 10 does not.
      return comparable.CompareTo(_minValue) < 0;
    }

  }

  public class MaxValueRule : BusinessRule, IBusinessRule
  {
    private readonly object _maxValue;

    public override string Error
    {
      get { return "{value} can't be greater than " + _maxValue; }
    }

    public override string Key
    {
      get { return "MaxValueRule"; }
    }

    /// <summary>
    /// Rejects a bound that is not IComparable, null included, in the same way as MinValueRule.
    /// </summary>
    public MaxValueRule(object maxValue)
    {
      if (!(maxValue is IComparable))
      {
        throw new InvalidOperationException("The given maxValue can't be used for comparisons; it does not implement IComparable.");
      }
      _maxValue = maxValue;
    }

    public bool IsBrokenBy(object value)
    {
      // Null passes. Any other value must have exactly the bound's runtime type, or
      // ArgumentException is thrown.
      if (value == null)
      {
        return false;
      }
      if (value.GetType() != _maxValue.GetType())
      {
        throw new ArgumentException("Can't validate value; it's not of type " + _maxValue.GetType().Name);
      }
      var comparable = value as IComparable;
      Debug.Assert(comparable != null);

      // A value equal to the bound passes: with a bound of 100, 100 passes and 101 breaks the
      // rule.
      return comparable.CompareTo(_maxValue) > 0;
    }
  }
  
  public class RequiredRule : BusinessRule, IBusinessRule<string>
  {
    public override string Error
    {
      get { return "{name} is required."; }
    }

    public override string Key
    {
      get { return "RequiredRule"; }
    }

    /// <summary>
    /// Null breaks the rule. For the four types checked below, the type's default value counts as
    /// missing, so int 0 breaks it.
    /// </summary>
    public bool IsBrokenBy(object value)
    {
      if (value == null)
      {
        return true;
      }

      var type = value.GetType();

      if (type == typeof(string))
      {
        return IsBrokenBy(value as string);
      }

      if (type == typeof(DateTime))
      {
        return ((DateTime)value) == DateTime.MinValue;  
      }

      if (type == typeof(int))
      {
        return ((int) value) == 0;
      }

      if (type == typeof(Guid))
      {
        return ((Guid) value) == Guid.Empty;  
      }

      // Reached only with a non-null value of some other type, so such values, for example a long
      // 0 or false, never break the rule.
      return (value == null);
    }

    public bool IsBrokenBy(string value)
    {
      if (String.IsNullOrEmpty(value))
      {
        return true;
      }

      // Trim removes surrounding whitespace, so "   " counts as missing just like "" and null.
      if (String.IsNullOrEmpty(value.Trim()))
      {
        return true;
      }

      return false;
    }
  }

  #endregion
}
