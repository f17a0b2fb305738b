/*
 * Accepts only ASCII letters; empty and null values pass through the * quantifier.
 */
namespace NEnsure.Rules {
	public class AlphaOnlyRule : RegexRule {
		public override string RuleKey {
			get { return "Alpha-Only Rule"; }
		}

		public AlphaOnlyRule() : base(@"^[a-zA-Z]*$", "Property {key} can only contain letters. You entered: {value}") {}
	}
}
