/*
 * Validates its rule containers in order and collects every broken rule into one shared list.
 * EnsureAll raises ValidationStart, whose handler can cancel the whole run. For each container it
 * then raises ValidatingProperty, whose handler can skip that container, runs the rules, copies
 * the broken rules into the list if any fail, and raises ValidatedProperty. ValidationEnd is
 * raised last either way. Only Reset empties the containers and the broken-rule list, so results
 * accumulate across runs until it is called.
 */
using System;
using System.Collections.Generic;
using NEnsure.Containers;

namespace NEnsure.Validators {
	public partial class ManualValidator : IValidator {
		private readonly IBrokenRuleBuilder _brokenRuleBuilder;
		private readonly List<IRuleContainer> _containers;
		private readonly BrokenRuleList _brokenRules;

		public event ValidationHandler<ValidationEventArgs> ValidationStart;
		public event ValidationHandler<EventArgs> ValidationEnd;
		public event ValidationHandler<PropertyRulesEventArgs> ValidatingProperty;
		public event ValidationHandler<PropertyRulesEventArgs> ValidatedProperty;

		public IRuleContainer[] RuleContainers {
			get { return _containers.ToArray(); }
		}

		public BrokenRuleList BrokenRules {
			get { return _brokenRules; }
		}

		#region Constructor(s)

		/// <summary>
		/// Passing null makes each container fall back to its own default broken-rule builder.
		/// </summary>
		public ManualValidator() : this(null) {}

		public ManualValidator(IBrokenRuleBuilder brokenRuleBuilder) {
			_brokenRules = new BrokenRuleList();
			_containers = new List<IRuleContainer>();
			_brokenRuleBuilder = brokenRuleBuilder;
		}

		#endregion

		public IValidator Reset() {
			_containers.Clear();
			_brokenRules.Clear();
			return this;
		}

		public void EnsureAll() {
			if (shouldIContinue(fireValidationStart())) {
				foreach (IRuleContainer container in _containers) {
					// A skipped container also gets no ValidatedProperty event.
					if (!shouldIContinue(fireValidatingProperty(container))) {
						continue;
					}
					if (!container.AreAllRulesSatisfied()) {
						_brokenRules.AddRange(container.BrokenRules);
					}
					fireValidatedProperty(container);
				}
			}
			// Raised even when ValidationStart was cancelled.
			fireValidationEnd();
		}

		/// <summary>
		/// Returns null when no handler is attached, so no args are built; shouldIContinue treats
		/// that as proceed.
		/// </summary>
		private ValidationEventArgs fireValidationStart() {
			if (ValidationStart == null) {
				return null;
			}
			ValidationEventArgs e = new ValidationEventArgs(_containers.ToArray());
			ValidationStart(this, e);
			return e;
		}

		private PropertyRulesEventArgs fireValidatingProperty(IRuleContainer container) {
			if (ValidatingProperty == null) {
				return null;
			}
			PropertyRulesEventArgs e = new PropertyRulesEventArgs(container.PropertyName, container.Rules);
			ValidatingProperty(this, e);
			return e;
		}

		private void fireValidationEnd() {
			if (ValidationEnd != null) {
				ValidationEnd(this, EventArgs.Empty);
			}
		}

		private void fireValidatedProperty(IRuleContainer container) {
			if (ValidatedProperty != null) {
				ValidatedProperty(this, new PropertyRulesEventArgs(container.PropertyName, container.Rules));
			}
		}

		private static bool shouldIContinue(ICancelable c) {
			// Null means no handler was attached, which counts as not cancelled.
			if (c == null) {
				return true;
			}
			return !c.Cancel;
		}

		private IRuleContainer<T> BuildContainer<T>(string propertyName, T propertyValue) {
			return (_brokenRuleBuilder == null) ? new RuleContainer<T>(propertyName, propertyValue)
				: new RuleContainer<T>(propertyName, propertyValue, _brokenRuleBuilder);
		}
	}
}
