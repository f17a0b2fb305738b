namespace NEnsure {
	/// <summary>
	/// Base of the typed rules. Two rules are equal when they are of the same type and have the same
	/// RuleKey, whatever values they hold.
	/// </summary>
	public abstract class BaseBusinessRule<T> : IBusinessRule {
		private string _errorFormat;

		public abstract string RuleKey { get; }

		public string ErrorFormat {
			get { return _errorFormat; }
			set { _errorFormat = value; }
		}

		protected BaseBusinessRule(string defaultErrorFormat) {
			_errorFormat = defaultErrorFormat;
		}

		/// <summary>
		/// The value is checked as a T through the rule's own IBusinessRule&lt;T&gt;.
		/// </summary>
		public bool IsBrokenBy(object value) {
			return ((IBusinessRule<T>)this).IsBrokenBy((T)value);
		}

		public override bool Equals(object obj) {
			if (obj == null || obj.GetType() != GetType()) {
				return false;
			}
			return ((IBusinessRule)obj).RuleKey == RuleKey;
		}

		public override int GetHashCode() {
			return GetType().GetHashCode() ^ RuleKey.GetHashCode();
		}
	}
}
