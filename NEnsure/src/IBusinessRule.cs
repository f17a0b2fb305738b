/*
 * Untyped rule contract: a key, an editable message format, and an object-based test.
 */
namespace NEnsure {
	public interface IBusinessRule {
		string RuleKey { get; }
		string ErrorFormat { get; set; }
		bool IsBrokenBy(object value);
	}
}
