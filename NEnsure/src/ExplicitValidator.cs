using System;
using System.Collections.Generic;
using System.Reflection;

namespace NEnsure
{
  /// <summary>
  /// Represents a validator that allows the business developer to prompt the object's properties to be validated.
  /// </summary>
  public class ExplicitValidator
  {
    /// <summary>
    /// Checks only properties registered through Ensure; attributes are ignored.
    /// </summary>
    private readonly BrokenRuleList _brokenRules;
    private readonly IValidate _objectToValidate;
    private readonly List<RuleContainer> _ruleContainers;

    public ExplicitValidator(IValidate objectToValidate)
    {
      if (objectToValidate == null)
      {
        throw new ArgumentNullException("objectToValidate");
      }

      _objectToValidate = objectToValidate;
      // The list is shared with the object, so results show up in its BrokenRules and IsValid.
      _brokenRules = objectToValidate.BrokenRules;
      _ruleContainers = new List<RuleContainer>();
    }

    /// <summary>
    /// Ensures that the supplied propertyName is tested with the rules that will be registered from the 
    /// returned rule container.
    /// </summary>
    /// <param name="propertyName">The property's name to ensure rules on. PropertyName is case sensitive.</param>
    /// <returns>The Rule container that will allow configuration of rules to apply to the propertyName</returns>
    public RuleContainer Ensure(string propertyName)
    {
      if (String.IsNullOrEmpty(propertyName))
      {
        throw new ArgumentNullException("propertyName");
      }

      // The name is verified here, so the GetProperty lookup in EnsureAll finds the property.
      if (!_objectToValidate.Contains(propertyName))
      {
        throw new ArgumentException("The object being validated does not contain a property with the name: " + propertyName);
      }

      foreach (var item in _ruleContainers)
      {
        if (item.Name == propertyName)
        {
          return item;
        }
      }

      var newlyCreatedRuleContainer = new RuleContainer(propertyName);
      _ruleContainers.Add(newlyCreatedRuleContainer);
      return newlyCreatedRuleContainer;
    }
   
    /// <summary>
    /// Causes all registered propety validation to be executed.
    /// </summary>
    public void EnsureAll()
    {
      // Results from previous runs are cleared before checking.
      _brokenRules.Clear();
      foreach (var item in _ruleContainers)
      {
        //we first get the value that will be validated
        PropertyInfo info = _objectToValidate.GetType().GetProperty(item.Name);
        // The value is read fresh on each run, so rules see the current state.
        object valueToTest = info.GetValue(_objectToValidate, null);

        BrokenRuleList brokenRules = item.CheckAll(valueToTest);
        if (brokenRules.Count > 0)
        {
          _brokenRules.AddRange(brokenRules);
        }
      }

    }
  }
}
