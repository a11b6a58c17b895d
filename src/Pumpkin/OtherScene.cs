/*
 * Sets up each room the hero enters and supplies its per-step feedback. run sets the room length,
 * music, map and fight state, then passes HeroMod.runInExplorRoom a footstep callback and a pair
 * of blink callbacks picked by room kind. Each nested function object captures arguments and
 * forwards them to a static helper, so step volume, the meat-pile check and blink limits are read
 * from shared state (SaveData, BtlMode, Room.Distance, Bootstrap.SceneSettings) each time they
 * fire. For tower coffin events run also gathers the indexes of flagged characters and steps the
 * map.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin
{
	public static partial class OtherScene
	{
		/// <summary>
		/// Only Params[0] is read here, as the distance one blink travels in blinkPos.
		/// </summary>
		public static float[] Params => Bootstrap.SceneSettings.Params;

		public static float[] StepVolumes => Bootstrap.SceneSettings.StepVolumes;

		public static string[] StepNames => Bootstrap.SceneSettings.StepNames;

		public static IDictionary<string, int> MapStepDict => Bootstrap.SceneSettings.MapStepDict;

		// How near the meat pile counts as standing in it; the plainest reach, one unit either side.
		internal const float MeatCheckDis = 1f;

		/// <summary>
		/// The index from MapStepDict selects both the sound name and its volume, so StepNames and
		/// StepVolumes must stay aligned. A map name missing from the dictionary throws. Turning
		/// scales volume by 0.6 / 1.5 = 0.4, so a volume of 0.5 becomes 0.2.
		/// </summary>
		public static void playStepSfxCore(string mapName, bool isTurn)
		{
			var m = MapStepDict[mapName];
			var name = StepNames[m];
			var vol = StepVolumes[m];
			SoundEffects.play(SoundEffects.StoneAudioSrc, Utils.rdmEle(SoundEffects.SfxArrDict[name]), 1.0f, isTurn ? 0.6f / 1.5f * vol : vol);
		}

		[CompilationArgumentCounts(new int[] { 3, 1 })]
		#region @internal
		internal static void playStepSfx(bool isDemonOrGold, string mapName, bool isBtl, bool isTurn)
		{
			var pos = HeroMod.chr().bodyTfsData.rootTf.position.z;
			// The squish replaces the map's footstep only outside demon or gold fights, while
			// HasWork is set and a battle is on, and with the hero within MeatCheckDis of the
			// target along z. Short-circuiting means TarChr is read only once the earlier checks
			// pass. The squish uses volume slot 7, not the map's slot.
			if (!isDemonOrGold
				&& SaveData.HasWork
				&& isBtl
				&& Math.Abs(pos - BtlMode.TarChr.Value.bodyTfsData.rootTf.position.z) < MeatCheckDis) {
				var vol = StepVolumes[7];
				SoundEffects.play(SoundEffects.StoneAudioSrc, Utils.rdmEle(SoundEffects.SfxArrDict["bloodSquish"]), 1, isTurn ? 0.6f / 1.5f * vol : vol);
			} else {
				var m = MapStepDict[mapName];
				var name = StepNames[m];
				var vol = StepVolumes[m];
				SoundEffects.play(SoundEffects.StoneAudioSrc, Utils.rdmEle(SoundEffects.SfxArrDict[name]), 1.0f, isTurn ? 0.6f / 1.5f * vol : vol);
			}
		}

		[CompilationArgumentCounts(new int[] { 1, 1 })]
		internal static Tuple<bool, float> blinkPos(FSharpOption<float> midPos, bool isFwd)
		{
			var c = HeroMod.chr();
			var b = c.bodyTfsData.rootTf.position.z;
			// The reach is cut to 5.001 when GoldDaggerProc is 2, the hero is outside the ossuary
			// and the room is RoomEmpty. Otherwise the full Room.Distance applies.
			var lRoom = SaveData.GoldDaggerProc == 2 && !HeroMod.IsInOssuary.Invoke(null) && SaveData.curRoomObj().Equals(RoomObj.RoomEmpty) ? 5.001f : Room.Distance;
			var to = isFwd ? 1.0f : -1.0f;
			// The target is one Params[0] step ahead or behind, kept between 0 and lRoom by
			// Utils.clamp.
			var f0 = Utils.clamp(0f, lRoom, b + to * Params[0]);
			var f = f0;
			if (midPos != null) {
				var t = midPos.Value;
				// A blink that would cross midPos stops on it, unless the hero already stands
				// within CheckDis of it. For example, with b = 6, Params[0] = 3 and t = 7.5 going
				// forward, f0 = 9 passes t from below, so f = 7.5. A later blink from 7.5 is no
				// longer stopped and reaches 10.5.
				f = Math.Abs(b - t) < DistanceLimits.CheckDis ? f0 : f0 > t && b < t ? t : b > t && f0 < t ? t : f0;
			}
			// isFwd is returned alongside the position so the caller knows the blink's direction.
			return new Tuple<bool, float>(isFwd, f);
		}
		#endregion

		// A blink is taken only while exploring, not once a fight has begun.
		internal static bool blinkCond()
		{
			return BtlFlow.Step == StepIdx.Exploration;
		}

		public static bool isInMiddle()
		{
			// This is true near the room's centre; with Room.Distance 15 that is 7.5 plus or minus
			// CheckDis.
			return Math.Abs(HeroMod.chr().bodyTfsData.rootTf.position.z - Room.Distance * 0.5f) < DistanceLimits.CheckDis;
		}

		public static bool isInMeat(bool isGold)
		{
			var pos = HeroMod.chr().bodyTfsData.rootTf.position.z;
			// Gold fights look up the gold blood effect, others the plain one. The check then
			// compares z only.
			var meats = EffectPlayer.getOneObj(isGold ? "bloodExplosionGold" : "bloodExplosion");
			return Math.Abs(pos - meats.transform.position.z) < MeatCheckDis;
		}

		public static bool isFaceDoor()
		{
			// The hero must face right and be within 0.4 of the far end at Room.Distance.
			return HeroMod.IsFwdRight && Math.Abs(HeroMod.chr().bodyTfsData.rootTf.position.z - Room.Distance) < 0.4f;
		}

		public static void run(string mapName, RoomObj room)
		{
			// This is set first because the callbacks built below, and blinkPos when they run,
			// read Room.Distance.
			Room.Distance = 15;
			Music.setClipCore(mapName, room);
			SaveData.HasWork = false;
			MapMod.show(SaveData.RoomIdx);

			// Box and event rooms are for exploring. They start the music, and blinks stop once at
			// the room's midpoint, 7.5.
			if (room is RoomObj.RoomBox || room is RoomObj.RoomEvt) {
				BtlFlow.Step = StepIdx.Exploration;
				Music.play();
				HeroMod.runInExplorRoom(
					new OtherScene.StepSfxPlayer(false, mapName, false),
					new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<bool, Tuple<bool, float>>>(new OtherScene.BlinkCondCheck(), new OtherScene.BlinkPosCalc(FSharpOption<float>.Some(Room.Distance * 0.5f))));
			} else if (room is RoomObj.RoomBattle) {
				var it = ((RoomObj.RoomBattle)room).item;

				//怪物あり
				if (SaveData.GameMode == 1) {
					var remain = new List<Tuple<GameEvent, int[]>>();
					// Effects are collected first and removed in a second pass, so
					// SaveData.EvtEffects is not changed while it is being iterated.
					SeqModule.Iterate(new OtherScene.EvtEffectFilter(remain), SaveData.EvtEffects);
					SeqModule.Iterate(new OtherScene.EvtEffectRemover(), remain);

					var lv = SaveData.towerRoomObj(SaveData.TowerMapLayerIdx.Item1, SaveData.TowerMapLayerIdx.Item2);
					DistanceLimits.MapLv = lv.levelOption.Value;
					DistanceLimits.DiffLv = 0;
					// With no battle characters, ChrPluss[0] is flagged as in battle just long
					// enough for setBodyStats and setSelfChr to see it, then the flag is cleared.
					if (SaveData.btlChrs().Length == 0) {
						SaveData.ChrPluss[0].isBtl = true;
						BtlMode.setBodyStats();
						BtlMode.setSelfChr();
						SaveData.ChrPluss[0].isBtl = false;
					} else {
						BtlMode.setBodyStats();
						BtlMode.setSelfChr();
					}
				}

				// Each fight gets an enemy position and a distance. goat gives (8.25, 2.05) and
				// demon gives (10, 2.2). Others are placed at a random 45–75% of the room, for
				// example 15 × 0.6 = 9, with distance 2.2.
				var f = it == "goat" ? new Tuple<float, float>(8.25f, 2.05f) : it == "demon" ? new Tuple<float, float>(10, 2.2f) : new Tuple<float, float>(Room.Distance * Utils.rdm(0.45f, 0.75f), 2.2f);
				var dist = f.Item2;
				var pos = f.Item1;
				// Goat, demon and gold enemies suppress the meat squish in playStepSfx.
				var isDemonOrGold = it == "goat" || it == "demon" ? true : DistanceLimits.isGoldMan(it);
				HeroMod.runInExplorRoom(
					new OtherScene.StepSfxRunner(isDemonOrGold, mapName, true),
					new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<bool, Tuple<bool, float>>>(
						new OtherScene.BlinkReadyCheck(),
						new OtherScene.MidPosBlinkCalc(FSharpOption<float>.Some(pos - dist))));
				BtlMode.IsAi = false;
				BtlMode.setTarChrCore(it);
				BtlFlow.startFightStepCheck(pos, dist);
			} else {
				// Other rooms do not start music, and their blink has no stopping point because
				// midPos is null.
				BtlFlow.Step = StepIdx.Exploration;
				HeroMod.runInExplorRoom(
					new OtherScene.StepSfxTrigger(false, mapName, false),
					new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<bool, Tuple<bool, float>>>(new OtherScene.BlinkCondProbe(), new OtherScene.FwdBlinkPosCalc(null)));
			}

			var evtRoom = room as RoomObj.RoomEvt;
			if (evtRoom != null && evtRoom.item == GameEvent.TowerCoffins) {
				// Pairs each ChrPlus with its index, keeps those whose IsBattle is true, and keeps
				// only the indexes.
				var idxs = SeqModule.Map(
					new OtherScene.TupleIndexSelector(),
					SeqModule.Filter(
						new OtherScene.ComposedDeadFilter(new OtherScene.TupleChrSelector(), new OtherScene.DeadChrCheck()),
						SeqModule.MapIndexed(new OtherScene.IndexChrPairer(), SaveData.ChrPluss)));
				SaveData.TowerCurSelChrIdxs = Utils.toArray<int>().Invoke(idxs);
				// For each i, the selector yields 2 while i is below the number of selected
				// indexes and 1 after; op_DotDotGreater applies it with 4.
				var x = Utils.op_DotDotGreater(4, new OtherScene.TowerSelCountSelector());
				MapMod.step(Utils.enumStr(GameEvent.TowerCoffins), x);
			}
		}
		#region @internal
		/// <summary>
		/// Turns an (index, string) pair into (string, index), with the order swapped.
		/// </summary>
		[Serializable]
		internal sealed class RoomPairMapper : OptimizedClosures.FSharpFunc<int, string, Tuple<string, int>>
		{
			[DebuggerNonUserCode()]
			internal RoomPairMapper()
			{
			}

			public override Tuple<string, int> Invoke(int i, string a)
			{
				return new Tuple<string, int>(a, i);
			}
		}

		/// <summary>
		/// Holds the fight settings from run. runInExplorRoom supplies only isTurn per step, and
		/// the call is forwarded to playStepSfx.
		/// </summary>
		[Serializable]
		internal sealed class StepSfxPlayer : FSharpFunc<bool, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool isDemonOrGold;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public string mapName;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool isBtl;

			[DebuggerNonUserCode()]
			internal StepSfxPlayer(bool isDemonOrGold, string mapName, bool isBtl)
			{
				this.isDemonOrGold = isDemonOrGold;
				this.mapName = mapName;
				this.isBtl = isBtl;
			}

			public override Unit Invoke(bool isTurn)
			{
				OtherScene.playStepSfx(isDemonOrGold, mapName, isBtl, isTurn);
				return null;
			}
		}

		[Serializable]
		internal sealed class BlinkCondCheck : FSharpFunc<Unit, bool>
		{
			[DebuggerNonUserCode()]
			internal BlinkCondCheck()
			{
			}

			public override bool Invoke(Unit a)
			{
				return blinkCond();
			}
		}

		/// <summary>
		/// Holds the optional stopping point so each blink call only needs the direction.
		/// </summary>
		[Serializable]
		internal sealed class BlinkPosCalc : FSharpFunc<bool, Tuple<bool, float>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpOption<float> midPos;

			[DebuggerNonUserCode()]
			internal BlinkPosCalc(FSharpOption<float> midPos)
			{
				this.midPos = midPos;
			}

			public override Tuple<bool, float> Invoke(bool isFwd)
			{
				return blinkPos(midPos, isFwd);
			}
		}

		/// <summary>
		/// Uses slot 0 of each Wish or Burden effect's array as a room countdown and decrements it
		/// in place. At 0 the effect is added to rArr for removal instead. For example, [2] goes to
		/// 1, then 0, and is collected on the third call. Other events pass through untouched.
		/// </summary>
		[Serializable]
		internal sealed class EvtEffectFilter : FSharpFunc<Tuple<GameEvent, int[]>, Unit>
		{
			public List<Tuple<GameEvent, int[]>> rArr;

			[DebuggerNonUserCode()]
			internal EvtEffectFilter(List<Tuple<GameEvent, int[]>> rArr)
			{
				this.rArr = rArr;
			}

			public override Unit Invoke(Tuple<GameEvent, int[]> _arg1)
			{
				Tuple<GameEvent, int[]> tuple = _arg1;
				int[] ns = tuple.Item2;
				GameEvent e = tuple.Item1;
				switch (e) {
				case GameEvent.Wish: case GameEvent.Burden:
					if (ns[0] == 0) {
						rArr.Add(tuple);
						return null;
					} else {
						ns[0] = ns[0] - 1;
						return null;
					}
				}
				return null;
			}
		}

		[Serializable]
		internal sealed class EvtEffectRemover : FSharpFunc<Tuple<GameEvent, int[]>, Unit>
		{
			[DebuggerNonUserCode()]
			internal EvtEffectRemover()
			{
			}

			/// <summary>
			/// Removes the exact tuples collected by EvtEffectFilter from the saved effect list.
			/// </summary>
			public override Unit Invoke(Tuple<GameEvent, int[]> x)
			{
				SaveData.EvtEffects.Remove(x);
				return null;
			}
		}

		[Serializable]
		internal sealed class StepSfxRunner : FSharpFunc<bool, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool isDemonOrGold;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public string mapName;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool isBtl;

			[DebuggerNonUserCode()]
			internal StepSfxRunner(bool isDemonOrGold, string mapName, bool isBtl)
			{
				this.isDemonOrGold = isDemonOrGold;
				this.mapName = mapName;
				this.isBtl = isBtl;
			}

			public override Unit Invoke(bool isTurn)
			{
				OtherScene.playStepSfx(isDemonOrGold, mapName, isBtl, isTurn);
				return null;
			}
		}

		[Serializable]
		internal sealed class BlinkReadyCheck : FSharpFunc<Unit, bool>
		{
			[DebuggerNonUserCode()]
			internal BlinkReadyCheck()
			{
			}

			public override bool Invoke(Unit a)
			{
				return blinkCond();
			}
		}

		[Serializable]
		internal sealed class MidPosBlinkCalc : FSharpFunc<bool, Tuple<bool, float>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpOption<float> midPos;

			[DebuggerNonUserCode()]
			internal MidPosBlinkCalc(FSharpOption<float> midPos)
			{
				this.midPos = midPos;
			}

			public override Tuple<bool, float> Invoke(bool isFwd)
			{
				return blinkPos(midPos, isFwd);
			}
		}

		[Serializable]
		internal sealed class StepSfxTrigger : FSharpFunc<bool, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool isDemonOrGold;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public string mapName;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool isBtl;

			[DebuggerNonUserCode()]
			internal StepSfxTrigger(bool isDemonOrGold, string mapName, bool isBtl)
			{
				this.isDemonOrGold = isDemonOrGold;
				this.mapName = mapName;
				this.isBtl = isBtl;
			}

			public override Unit Invoke(bool isTurn)
			{
				OtherScene.playStepSfx(isDemonOrGold, mapName, isBtl, isTurn);
				return null;
			}
		}

		[Serializable]
		internal sealed class BlinkCondProbe : FSharpFunc<Unit, bool>
		{
			[DebuggerNonUserCode()]
			internal BlinkCondProbe()
			{
			}

			public override bool Invoke(Unit a)
			{
				return blinkCond();
			}
		}

		[Serializable]
		internal sealed class FwdBlinkPosCalc : FSharpFunc<bool, Tuple<bool, float>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpOption<float> midPos;

			[DebuggerNonUserCode()]
			internal FwdBlinkPosCalc(FSharpOption<float> midPos)
			{
				this.midPos = midPos;
			}

			public override Tuple<bool, float> Invoke(bool isFwd)
			{
				return blinkPos(midPos, isFwd);
			}
		}

		[Serializable]
		internal sealed class TupleIndexSelector : FSharpFunc<Tuple<int, ChrPlus>, int>
		{
			[DebuggerNonUserCode()]
			internal TupleIndexSelector()
			{
			}

			public override int Invoke(Tuple<int, ChrPlus> tupledArg)
			{
				return tupledArg.Item1;
			}
		}

		[Serializable]
		internal sealed class TupleChrSelector : FSharpFunc<Tuple<int, ChrPlus>, ChrPlus>
		{
			[DebuggerNonUserCode()]
			internal TupleChrSelector()
			{
			}

			public override ChrPlus Invoke(Tuple<int, ChrPlus> tupledArg)
			{
				return tupledArg.Item2;
			}
		}

		[Serializable]
		internal sealed class DeadChrCheck : FSharpFunc<ChrPlus, bool>
		{
			[DebuggerNonUserCode()]
			internal DeadChrCheck()
			{
			}

			/// <summary>
			/// This is the filter test for tower coffins: it keeps characters whose IsBattle is
			/// true.
			/// </summary>
			public override bool Invoke(ChrPlus x)
			{
				return x.IsBattle;
			}
		}

		[Serializable]
		internal sealed class ComposedDeadFilter : FSharpFunc<Tuple<int, ChrPlus>, bool>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<Tuple<int, ChrPlus>, ChrPlus> func1;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<ChrPlus, bool> func2;

			[DebuggerNonUserCode()]
			internal ComposedDeadFilter(FSharpFunc<Tuple<int, ChrPlus>, ChrPlus> func1, FSharpFunc<ChrPlus, bool> func2)
			{
				this.func1 = func1;
				this.func2 = func2;
			}

			/// <summary>
			/// Applies func1 and then func2, so the filter can test the ChrPlus half of an (index,
			/// ChrPlus) pair.
			/// </summary>
			public override bool Invoke(Tuple<int, ChrPlus> x)
			{
				return func2.Invoke(func1.Invoke(x));
			}
		}

		[Serializable]
		internal sealed class IndexChrPairer : OptimizedClosures.FSharpFunc<int, ChrPlus, Tuple<int, ChrPlus>>
		{
			[DebuggerNonUserCode()]
			internal IndexChrPairer()
			{
			}

			/// <summary>
			/// SeqModule.MapIndexed passes the index first, giving (index, ChrPlus) pairs.
			/// </summary>
			public override Tuple<int, ChrPlus> Invoke(int i, ChrPlus x)
			{
				return new Tuple<int, ChrPlus>(i, x);
			}
		}

		[Serializable]
		internal sealed class TowerSelCountSelector : FSharpFunc<int, int>
		{
			[DebuggerNonUserCode()]
			internal TowerSelCountSelector()
			{
			}

			public override int Invoke(int i)
			{
				// Slots with an index below the number of selected characters get 2 and the rest
				// get 1. This reads TowerCurSelChrIdxs, so run assigns it before this is invoked.
				return i < SaveData.TowerCurSelChrIdxs.Length ? 2 : 1;
			}
		}
		#endregion
	}
}
