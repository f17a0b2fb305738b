using System;

namespace NEnsure {
	/// <summary>
	/// A rule that a property's value broke. The message is built once, when the broken rule is made.
	/// </summary>
	public class BrokenRule {
		private readonly string _propertyName;
		private readonly object _propertyValue;
		private readonly IBusinessRule _rule;
		private readonly string _errorMessage;

		public string PropertyName {
			get { return _propertyName; }
		}

		public object PropertyValue {
			get { return _propertyValue; }
		}

		public IBusinessRule Rule {
			get { return _rule; }
		}

		/// <summary>
		/// Null when the rule has no error format.
		/// </summary>
		public string ErrorMessage {
			get { return _errorMessage; }
		}

		#region Constructor(s)

		public BrokenRule(string propertyName, object propertyValue, IBusinessRule rule)
			: this(propertyName, propertyValue, rule, (rule == null) ? null : rule.ErrorFormat) {}

		/// <summary>
		/// In the format, {key} and {name} become the property name and {value} the value.
		/// </summary>
		public BrokenRule(string propertyName, object propertyValue, IBusinessRule rule, string errorFormat) {
			if (string.IsNullOrEmpty(propertyName)) {
				throw new ArgumentNullException("propertyName");
			}
			if (rule == null) {
				throw new ArgumentNullException("rule");
			}

			_propertyName = propertyName;
			_propertyValue = propertyValue;
			_rule = rule;
			if (errorFormat != null) {
				_errorMessage = errorFormat.Replace("{key}", propertyName).Replace("{name}", propertyName)
					.Replace("{value}", Convert.ToString(propertyValue));
			}
		}

		#endregion

		public override string ToString() {
			return string.Format("Property '{0}' with value '{1}' broke rule '{2}.'", _propertyName, _propertyValue, _rule.RuleKey);
		}
	}
}
