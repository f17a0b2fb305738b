/*
 * Fails values that compare greater than the maximum; equal passes, so a maximum of 10 accepts 10
 * but rejects 11.
 */
using System;

namespace NEnsure.Rules {
	public class MaxValueRule<T> : BaseBusinessRule<T>, IBusinessRule<T> where T : IComparable<T> {
		private readonly T _maxValue;

		public override string RuleKey {
			get { return "Max-Value Rule"; }
		}

		public MaxValueRule(T maxValue) : base("{value} can't be greater than " + maxValue) {
			_maxValue = maxValue;
		}

		public bool IsBrokenBy(T value) {
			return value.CompareTo(_maxValue) > 0;
		}
	}
}
