namespace NEnsure.Rules {
	/// <summary>
	/// Broken when the inspector's Inspect returns true. The key names the inspector's type, so rules
	/// of two inspectors can share a container.
	/// </summary>
	public class InspectorRule<T> : BaseBusinessRule<T>, IBusinessRule<T> {
		private readonly IInspector<T> _inspector;

		public override string RuleKey {
			get { return "Inspector Rule: " + _inspector.GetType().FullName; }
		}

		public InspectorRule(IInspector<T> inspector) : base(inspector.ErrorFormat) {
			_inspector = inspector;
		}

		public bool IsBrokenBy(T value) {
			return _inspector.Inspect(value);
		}
	}
}
