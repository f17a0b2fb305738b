namespace NEnsure {
	/// <summary>
	/// Makes a new rule on each call, to hand to a container's Satisfies.
	/// </summary>
	public static class Rule {
		/// <summary>
		/// Takes values of every type, so it fits both typed and untyped containers.
		/// </summary>
		public static RequiredRule IsRequired {
			get { return new RequiredRule(); }
		}

		public static NameRule IsName {
			get { return new NameRule(); }
		}

		public static Rules.UsernameRule IsUsername {
			get { return new Rules.UsernameRule(); }
		}

		public static Rules.EmailRule IsEmail {
			get { return new Rules.EmailRule(); }
		}

		public static Rules.USPhoneRule IsUSPhone {
			get { return new Rules.USPhoneRule(); }
		}

		public static ZipCodeRule IsZipCode {
			get { return new ZipCodeRule(); }
		}

		public static Rules.MinLengthRule HasMinLengthOf(int minLength) {
			return new Rules.MinLengthRule(minLength);
		}

		public static Rules.SameAsRule<string> IsSameAs(string otherPropertyName, string otherPropertyValue) {
			return new Rules.SameAsRule<string>(otherPropertyName, otherPropertyValue);
		}

		public static Rules.EqualToRule<T> GetEqualToRuleForType<T>(T value) {
			return new Rules.EqualToRule<T>(value);
		}

		/// <summary>
		/// The rule is broken when the inspector's Inspect returns true.
		/// </summary>
		public static Rules.InspectorRule<T> IsBrokenIf<T>(IInspector<T> inspector) {
			return new Rules.InspectorRule<T>(inspector);
		}
	}
}
