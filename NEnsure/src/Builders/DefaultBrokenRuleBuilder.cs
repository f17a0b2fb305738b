namespace NEnsure.Builders {
	/// <summary>
	/// Builds the message from the rule's own error format.
	/// </summary>
	public class DefaultBrokenRuleBuilder : IBrokenRuleBuilder {
		public BrokenRule Build(IBusinessRule rule, string propertyName, object propertyValue) {
			return new BrokenRule(propertyName, propertyValue, rule);
		}
	}
}
