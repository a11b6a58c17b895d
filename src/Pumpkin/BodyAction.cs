/*
 * Bundles fifteen F# function values into one object, so that callers can trigger body actions
 * without knowing how each one is carried out. The constructor takes every callback in a fixed
 * positional order and stores each in an internal field. Each public property hands back its
 * matching field unchanged. Nothing here invokes a callback. ToString renders the object through
 * the F# printf formatter.
 */
using System;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
	/// <summary>
	/// Serializing an instance also serializes every stored function value, so each closure passed
	/// in has to support that as well.
	/// </summary>
	[Serializable]
	public sealed class BodyAction
	{
		/// <summary>
		/// For unit-to-unit callbacks the argument is the F# unit value, which C# callers pass as
		/// null.
		/// </summary>
		internal FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> IdleCallback;

		internal FSharpFunc<bool, Microsoft.FSharp.Core.Unit> WalkCallback;

		internal FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> BlockCallback;

		internal FSharpFunc<bool, Microsoft.FSharp.Core.Unit> StepCallback;

		internal FSharpFunc<bool, Microsoft.FSharp.Core.Unit> StepHorCallback;

		internal FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> TurnCallback;

		internal FSharpFunc<bool, Microsoft.FSharp.Core.Unit> RollCallback;

		internal FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> RollBwdCallback;

		internal FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> ExplosionCallback;

		/// <summary>
		/// Takes one argument, the nested tuple ((string, string option), int); the option part is
		/// null when it is None.
		/// </summary>
		internal FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Microsoft.FSharp.Core.Unit> AttackCallback;

		/// <summary>
		/// Takes a single tuple of two bools rather than two curried bool arguments, so both flags
		/// arrive in one Invoke call.
		/// </summary>
		internal FSharpFunc<Tuple<bool, bool>, Microsoft.FSharp.Core.Unit> HitCallback;

		internal FSharpFunc<bool, Microsoft.FSharp.Core.Unit> ParryHitCallback;

		internal FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> StunCallback;

		internal FSharpFunc<AnimationType, Microsoft.FSharp.Core.Unit> RelaxCallback;

		internal FSharpFunc<AnimationType, Microsoft.FSharp.Core.Unit> SetDefAnimationObjCallback;

		/// <summary>
		/// Every property is get-only and returns the field as stored, so each read yields the same
		/// function instance.
		/// </summary>
		public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> idle
		{
			get
			{
				return IdleCallback;
			}
		}

		public FSharpFunc<bool, Microsoft.FSharp.Core.Unit> walk
		{
			get
			{
				return WalkCallback;
			}
		}

		public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> block
		{
			get
			{
				return BlockCallback;
			}
		}

		public FSharpFunc<bool, Microsoft.FSharp.Core.Unit> step
		{
			get
			{
				return StepCallback;
			}
		}

		public FSharpFunc<bool, Microsoft.FSharp.Core.Unit> stepHor
		{
			get
			{
				return StepHorCallback;
			}
		}

		public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> turn
		{
			get
			{
				return TurnCallback;
			}
		}

		public FSharpFunc<bool, Microsoft.FSharp.Core.Unit> roll
		{
			get
			{
				return RollCallback;
			}
		}

		public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> rollBwd
		{
			get
			{
				return RollBwdCallback;
			}
		}

		public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> explosion
		{
			get
			{
				return ExplosionCallback;
			}
		}

		/// <summary>
		/// Exposes AttackCallback, which is filled from the constructor's atk parameter.
		/// </summary>
		public FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Microsoft.FSharp.Core.Unit> Attack
		{
			get
			{
				return AttackCallback;
			}
		}

		public FSharpFunc<Tuple<bool, bool>, Microsoft.FSharp.Core.Unit> hit
		{
			get
			{
				return HitCallback;
			}
		}

		public FSharpFunc<bool, Microsoft.FSharp.Core.Unit> parryHit
		{
			get
			{
				return ParryHitCallback;
			}
		}

		public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> stun
		{
			get
			{
				return StunCallback;
			}
		}

		public FSharpFunc<AnimationType, Microsoft.FSharp.Core.Unit> Relax
		{
			get
			{
				return RelaxCallback;
			}
		}

		public FSharpFunc<AnimationType, Microsoft.FSharp.Core.Unit> setDefAniObj
		{
			get
			{
				return SetDefAnimationObjCallback;
			}
		}

		/// <summary>
		/// Callers pass the fifteen callbacks by position; swapping two with the same signature,
		/// such as walk and step, still compiles but wires the wrong action.
		/// </summary>
		public BodyAction(FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> idle, FSharpFunc<bool, Microsoft.FSharp.Core.Unit> walk, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> block, FSharpFunc<bool, Microsoft.FSharp.Core.Unit> step, FSharpFunc<bool, Microsoft.FSharp.Core.Unit> stepHor, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> turn, FSharpFunc<bool, Microsoft.FSharp.Core.Unit> roll, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> rollBwd, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> explosion, FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Microsoft.FSharp.Core.Unit> atk, FSharpFunc<Tuple<bool, bool>, Microsoft.FSharp.Core.Unit> hit, FSharpFunc<bool, Microsoft.FSharp.Core.Unit> parryHit, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> stun, FSharpFunc<AnimationType, Microsoft.FSharp.Core.Unit> rlx, FSharpFunc<AnimationType, Microsoft.FSharp.Core.Unit> setDefAniObj)
		{
			// No argument is checked, so a null stored here only shows up when that property's
			// function is invoked.
			IdleCallback = idle;
			WalkCallback = walk;
			BlockCallback = block;
			StepCallback = step;
			StepHorCallback = stepHor;
			TurnCallback = turn;
			RollCallback = roll;
			RollBwdCallback = rollBwd;
			ExplosionCallback = explosion;
			AttackCallback = atk;
			HitCallback = hit;
			ParryHitCallback = parryHit;
			StunCallback = stun;
			RelaxCallback = rlx;
			SetDefAnimationObjCallback = setDefAniObj;
		}

		public override string ToString()
		{
			// Builds a new PrintfFormat for "%+A" on every call and applies the resulting
			// one-argument function to this instance; the + flag asks the F# formatter to include
			// non-public members.
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BodyAction, string>>(new PrintfFormat<FSharpFunc<BodyAction, string>, Microsoft.FSharp.Core.Unit, string, string, BodyAction>("%+A")).Invoke(this);
		}
	}
}
