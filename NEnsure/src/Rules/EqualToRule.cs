/*
 * A rule broken when a value differs from the expected value fixed at construction, checked
 * through the value's own Equals.
 */
namespace NEnsure.Rules {
	public class EqualToRule<T> : BaseBusinessRule<T>, IBusinessRule<T> {
		private readonly T _value;

		/// <summary>
		/// The key is the same for every expected value, so two EqualToRule&lt;T&gt; of one T count
		/// as equal rules.
		/// </summary>
		public override string RuleKey {
			get { return "Equal-To Rule"; }
		}

		/// <summary>
		/// For true the format becomes "{value} must be equal to True".
		/// </summary>
		public EqualToRule(T value) : base("{value} must be equal to " + value) {
			_value = value;
		}

		public bool IsBrokenBy(T value) {
			// Null passes only when the expected value is null too.
			if (object.Equals(value, null)) {
				if (object.Equals(_value, null)) {
					return false;
				}
				return true;
			}
			return !value.Equals(_value);
		}
	}
}
