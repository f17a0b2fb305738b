/*
 * Validator contract: Ensure returns a typed rule container for a property, EnsureAll runs the
 * containers, Reset clears them, and four events bracket the run and each property.
 */
using System;
using NEnsure.Validators;

namespace NEnsure {
	public interface IValidator {
		IRuleContainer[] RuleContainers { get; }
		BrokenRuleList BrokenRules { get; }

		event ValidationHandler<ValidationEventArgs> ValidationStart;
		event ValidationHandler<EventArgs> ValidationEnd;
		event ValidationHandler<PropertyRulesEventArgs> ValidatingProperty;
		event ValidationHandler<PropertyRulesEventArgs> ValidatedProperty;

		IRuleContainer<T> Ensure<T>(string propertyName, T propertyValue);
		IValidator Reset();
		void EnsureAll();
	}
}
