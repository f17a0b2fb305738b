/*
 * Collects rule containers for the named properties of an IValidate object and checks them
 * together. Ensure returns a container for a property, creating one only on first request.
 * EnsureAll then reads each registered property's current value by reflection and gathers the
 * broken rules from every container into the object's BrokenRules list. Only properties passed to
 * Ensure before EnsureAll are checked.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace NEnsure
{
    public class Validator
    {
        private readonly BrokenRuleList _brokenRules;
        private readonly IValidate _objectToValidate;
        private readonly List<RuleContainer> _ruleContainers;

        public Validator(IValidate objectToValidate)
        {
            if (objectToValidate == null)
            {
                throw new ArgumentNullException("objectToValidate");
            }

            _objectToValidate = objectToValidate;
            // Keeps the object's own BrokenRules list, which EnsureAll clears and refills.
            _brokenRules = objectToValidate.BrokenRules;
            _ruleContainers = new List<RuleContainer>();
        }

        public RuleContainer Ensure(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyValue");
            }

            if (!_objectToValidate.Contains(propertyName))
            {
                throw new ArgumentException("The object being validated does not contain a property with the name: " + propertyName);
            }

            // Calling Ensure twice with one name returns the same container, so its rules
            // accumulate on it.
            foreach (var container in _ruleContainers)
            {
                if (container.Name == propertyName)
                {
                    return container;
                }
            }

            var rc = new RuleContainer(propertyName);
            _ruleContainers.Add(rc);

            return rc;
        }

        public void EnsureAll()
        {
            // Cleared first so the list holds only this run's results; with no containers it stays
            // empty.
            _brokenRules.Clear();
            foreach (var container in _ruleContainers)
            {
                // Looks up the property on the object's runtime type, so properties absent from
                // IValidate are still found.
                var propertyInfo = _objectToValidate.GetType().GetProperty(container.Name);
                var propertyValue = propertyInfo.GetValue(_objectToValidate, null);
                var brokenRules = container.CheckAll(propertyValue);

                if (brokenRules.Count > 0)
                {
                    _brokenRules.AddRange(brokenRules);
                }
            }
        }
    }
}
