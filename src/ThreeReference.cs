/*
 * Base type for objects that exist on the JavaScript side. RegisterAsync calls the function named
 * by TypeIdentifier on the shared interop object with the given arguments, stores the returned
 * reference, and then awaits OnRegistered.
 */
using System;
using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace ThreeCS
{
	public abstract partial class ThreeReference : IThreeReference
	{
		readonly Three three;

		IJSObjectReference reference;

		public virtual Three Three => three;

		public IJSObjectReference Reference
		{
			get => reference;
			protected set => reference = value;
		}

		public abstract string TypeIdentifier { get; }

		public async Task RegisterAsync(params object[] args)
		{
			Reference = ((IJSInProcessObjectReference)Three.Reference).Invoke<IJSObjectReference>(TypeIdentifier, args);
			await OnRegistered();
		}
	}
}
