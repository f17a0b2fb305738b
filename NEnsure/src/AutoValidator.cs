using System;
using System.Collections.Generic;
using System.Reflection;

namespace NEnsure
{
  /// <summary>
  /// Represents a validator that that uses annotations on the business object's properties
  /// to determine if validation rules have been broken.
  /// </summary>
  public class AutoValidator
  {
    /// <summary>
    /// Combines property annotations with rules registered through Ensure. Results go into the
    /// object's own BrokenRules list.
    /// </summary>
    private readonly IValidate _objectToValidate;
    private readonly BrokenRuleList _brokenRules;
    private readonly List<RuleContainer> _ruleContainers;
    private readonly HashSet<PropertyInfo> _annotatedProperties;

    public AutoValidator(IValidate objectToValidate)
    {
      if (objectToValidate == null)
      {
        throw new ArgumentNullException("objectToValidate");
      }
      _objectToValidate = objectToValidate;
      // The validator writes into the list the object exposes, so IsValid reports what EnsureAll
      // found.
      _brokenRules = _objectToValidate.BrokenRules;
      _ruleContainers = new List<RuleContainer>();
      _annotatedProperties = new HashSet<PropertyInfo>();
    }

    /// <summary>
    /// Ensures that the supplied propertyName is tested with the rules that will be registered from the 
    /// registered rule. Please note that this only registers the rules for the propetyname. If any annotation rules
    /// are found on the object to validate then those will also run
    /// </summary>
    /// <param name="propertyName">The property name to ensure rules on</param>
    /// <returns>A rule container for further configurations of the rules.</returns>
    public RuleContainer Ensure(string propertyName)
    {
      if (String.IsNullOrEmpty(propertyName))
      {
        throw new ArgumentNullException("propertyName");
      }

      // The name must match a public property exactly, including case.
      if (!_objectToValidate.Contains(propertyName))
      {
        throw new ArgumentException("The object being validated does not contain a property with the name: " + propertyName);
      }

      // Repeated calls for the same name return the same container, so rules accumulate per
      // property.
      foreach (var ruleItem in _ruleContainers)
      {
        if (ruleItem.Name == propertyName)
        {
          return ruleItem;
        }
      }

      var newlyCreatedRuleContainer = new RuleContainer(propertyName);
      _ruleContainers.Add(newlyCreatedRuleContainer);
      return newlyCreatedRuleContainer;
    }

    /// <summary>
    /// Causes all registered propety validation to be executed. This is in addition to any validation parsed
    /// out of the properties' validation attributes (if any exist).
    /// </summary>
    public void EnsureAll()
    {
      // Broken rules from earlier runs are cleared first, so the list holds only this run's
      // results.
      _brokenRules.Clear();
      //verify the annotations first
      PropertyInfo[] objectProperties = _objectToValidate.GetType().GetProperties();
      foreach (PropertyInfo property in objectProperties)
      {
        RuleContainer container = null;
        foreach (RuleContainer rc in _ruleContainers)
        {
          if (rc.Name == property.Name)
          {
            container = rc;
            break;
          }
        }
        // Inherited attributes are ignored: only attributes declared directly on this property
        // count.
        object[] attributes = property.GetCustomAttributes(typeof(ValidationAttribute), false);
        // A property with neither registered rules nor annotations is skipped and never read.
        if (container == null && (attributes == null || attributes.Length < 1))
        {
          continue;
        }

        if (container == null)
        {
          container = new RuleContainer(property.Name);
          _ruleContainers.Add(container);
        }
        object value = property.GetValue(_objectToValidate, null);

        // Annotation rules are added to the container on the first run only, after any explicitly
        // registered rules.
        if (_annotatedProperties.Add(property))
        {
          foreach (ValidationAttribute attribute in attributes)
          {
            container.Rules.Add(attribute.Rule);
          }
        }
        BrokenRuleList brokenRules = container.CheckAll(value);

        if (brokenRules.Count > 0)
        {
          _brokenRules.AddRange(brokenRules);
        }
      }
    }

  }
}
