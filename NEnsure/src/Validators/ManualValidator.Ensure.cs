using System;

namespace NEnsure.Validators {
	public partial class ManualValidator {
		/// <summary>
		/// Names are compared ignoring case: a name already ensured returns its container, which must
		/// hold a value of the same type and the same value.
		/// </summary>
		public IRuleContainer<T> Ensure<T>(string propertyName, T propertyValue) {
			if (string.IsNullOrEmpty(propertyName)) {
				throw new ArgumentNullException("propertyName");
			}
			foreach (IRuleContainer container in _containers) {
				if (!string.Equals(container.PropertyName, propertyName, StringComparison.OrdinalIgnoreCase)) {
					continue;
				}
				IRuleContainer<T> existing = container as IRuleContainer<T>;
				if (existing == null) {
					throw new InvalidOperationException("Property " + propertyName + " is already ensured with a value of another type.");
				}
				if (!object.Equals(existing.PropertyValue, propertyValue)) {
					throw new ArgumentException("Property " + propertyName + " is already ensured with another value.", "propertyValue");
				}
				return existing;
			}
			IRuleContainer<T> newContainer = BuildContainer(propertyName, propertyValue);
			_containers.Add(newContainer);
			return newContainer;
		}
	}
}
