// Stand-in for Rhino Mocks, which no registry serves: strict mocks of interfaces, proxied by
// System.Reflection.DispatchProxy, with only the members that the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Rhino.Mocks {
	public class MockRepository {
		private readonly List<MockProxy> _mocks = new List<MockProxy>();

		public T StrictMock<T>() where T : class {
			T mock = DispatchProxy.Create<T, MockProxy>();
			_mocks.Add((MockProxy)(object)mock);
			return mock;
		}

		/// <summary>
		/// From here on a mock answers only the calls that were set up, each as often as allowed.
		/// </summary>
		public void ReplayAll() {
			foreach (MockProxy mock in _mocks) {
				mock.Replaying = true;
			}
		}
	}

	public static class Expect {
		/// <summary>
		/// Sets up the call recorded last, to be answered once unless Repeat says more.
		/// </summary>
		public static MethodOptions<T> Call<T>(T ignored) {
			return new MethodOptions<T>(MockProxy.SetUpLastCall(1));
		}
	}

	public static class SetupResult {
		/// <summary>
		/// Sets up the call recorded last, to be answered any number of times.
		/// </summary>
		public static MethodOptions<T> For<T>(T ignored) {
			return new MethodOptions<T>(MockProxy.SetUpLastCall(int.MaxValue));
		}
	}

	public class MethodOptions<T> {
		private readonly SetUpCall _call;

		internal MethodOptions(SetUpCall call) {
			_call = call;
		}

		public RepeatOptions<T> Repeat {
			get { return new RepeatOptions<T>(this, _call); }
		}

		public MethodOptions<T> Return(T value) {
			_call.ReturnValue = value;
			return this;
		}

		public MethodOptions<T> IgnoreArguments() {
			_call.AnyArguments = true;
			return this;
		}
	}

	public class RepeatOptions<T> {
		private readonly MethodOptions<T> _options;
		private readonly SetUpCall _call;

		internal RepeatOptions(MethodOptions<T> options, SetUpCall call) {
			_options = options;
			_call = call;
		}

		public MethodOptions<T> Twice() {
			return Times(2);
		}

		public MethodOptions<T> Times(int count) {
			_call.TimesLeft = count;
			return _options;
		}
	}

	internal class SetUpCall {
		public MethodInfo Method;
		public object[] Arguments;
		public bool AnyArguments;
		public int TimesLeft;
		public object ReturnValue;

		public bool Matches(MethodInfo method, object[] arguments) {
			if (method != Method) {
				return false;
			}
			if (AnyArguments) {
				return true;
			}
			for (int i = 0; i < arguments.Length; i++) {
				if (!object.Equals(arguments[i], Arguments[i])) {
					return false;
				}
			}
			return true;
		}
	}

	internal class MockProxy : DispatchProxy {
		private static MockProxy _lastMock;
		private static SetUpCall _lastCall;
		private readonly List<SetUpCall> _setUpCalls = new List<SetUpCall>();
		internal bool Replaying;

		internal static SetUpCall SetUpLastCall(int times) {
			if (_lastCall == null) {
				throw new InvalidOperationException("No call on a mock was recorded to set up.");
			}
			SetUpCall call = _lastCall;
			call.TimesLeft = times;
			call.ReturnValue = defaultOf(call.Method.ReturnType);
			_lastMock._setUpCalls.Add(call);
			_lastCall = null;
			return call;
		}

		protected override object Invoke(MethodInfo targetMethod, object[] args) {
			if (!Replaying) {
				_lastMock = this;
				_lastCall = new SetUpCall { Method = targetMethod, Arguments = args };
				return defaultOf(targetMethod.ReturnType);
			}
			foreach (SetUpCall call in _setUpCalls) {
				if (call.TimesLeft > 0 && call.Matches(targetMethod, args)) {
					call.TimesLeft--;
					return call.ReturnValue;
				}
			}
			throw new InvalidOperationException("Unexpected call on a strict mock: " + targetMethod.Name + "(" + string.Join(", ", args) + ")");
		}

		private static object defaultOf(Type type) {
			return (type.IsValueType && type != typeof(void)) ? Activator.CreateInstance(type) : null;
		}
	}
}
