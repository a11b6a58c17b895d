using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Bootstrap {
    static class CombatTables {
        internal static readonly IDictionary<Pumpkin.Element,Tuple<float,float,Tuple<float,float>>> Dict = null;
        internal static readonly Pumpkin.Element[] PrimaryElements = null;
        internal static readonly Pumpkin.Element[] SecondaryElements = null;
        internal static readonly IDictionary<string,Tuple<Pumpkin.Utils.ChcsObj<Pumpkin.Element>,Pumpkin.Utils.ChcsObj<Pumpkin.Element>>> ChrDict = null;
        internal static readonly Pumpkin.BodyGift[] BodyGifts = null;
        internal static readonly Pumpkin.ExtraMat[] ExtraMats = null;
        internal static readonly IDictionary<Pumpkin.ExtraMat,Pumpkin.BodyGift[]> ExtraMatGiftDict = null;
        internal static readonly Pumpkin.BodyGift[] BodyGiftsNoAuto = null;
        internal static readonly IDictionary<Pumpkin.Attr,Tuple<float,float>> ChrValueDict = null;
        internal static readonly IDictionary<Pumpkin.Attr,Tuple<float,float>> EquipValueDict = null;
        internal static IDictionary<string, Pumpkin.ChrBase> ChrBaseDict = null;
        internal static IDictionary<string, Pumpkin.ChrAiSettings> ChrAiDict = null;
        /// <summary>
        /// Static constructor: the shown tables are assigned once here, before first use of any
        /// CombatTables member, and the readonly ones cannot be reassigned afterwards.
        /// </summary>
        static CombatTables() {
	    // Reads a static of Pumpkin.EnemyEleBuffMod before any table is built, so that type is set
	    // up first; Ele0 and Ele1 below come from the same type. The value itself is never used.
	    int p = Pumpkin.EnemyEleBuffMod.DecayAdd;
	    // Each row is (element, first float, second float, float pair); the
	    // ElementBuffTupleMapper mapping reshapes every row into a key and value before
	    // CreateDictionary. A repeated element would make CreateDictionary throw, so each
	    // element may appear only once.
	    Dict = (IDictionary<Pumpkin.Element,Tuple<float,float,Tuple<float,float>>>)CreateDictionary<Pumpkin.Element,Tuple<float,float,Tuple<float,float>>>(
		Pumpkin.Utils.op_BarGreaterGreater(
		    new Tuple<Pumpkin.Element,float,float,Tuple<float,float>>[] {
			new Tuple<Pumpkin.Element,float,float,Tuple<float,float>>(Pumpkin.Element.Fire, 0f, 0f, new Tuple<float,float>(2f, 15f)),
			new Tuple<Pumpkin.Element,float,float,Tuple<float,float>>(Pumpkin.Element.Freeze, 0f, 0f, new Tuple<float,float>(2f, 18f)),
			new Tuple<Pumpkin.Element,float,float,Tuple<float,float>>(Pumpkin.Element.Lightning, 0f, 30f, new Tuple<float,float>(0f, 0f)),
			new Tuple<Pumpkin.Element,float,float,Tuple<float,float>>(Pumpkin.Element.Corrosion, 0f, 35f, new Tuple<float,float>(0f, 0f)),
			new Tuple<Pumpkin.Element,float,float,Tuple<float,float>>(Pumpkin.Element.Curse, 18f, 0f, new Tuple<float,float>(0f, 0f)),
			new Tuple<Pumpkin.Element,float,float,Tuple<float,float>>(Pumpkin.Element.Crazy, 0f, 0f, new Tuple<float,float>(2f, 9f)),
			new Tuple<Pumpkin.Element,float,float,Tuple<float,float>>(Pumpkin.Element.Decay, 18f, 0f, new Tuple<float,float>(0f, 0f)),
			new Tuple<Pumpkin.Element,float,float,Tuple<float,float>>(Pumpkin.Element.HolyAtk, 0f, 0f, new Tuple<float,float>(3f, 15f)),
		    },
		    new Pumpkin.EnemyEleBuffMod.ElementBuffTupleMapper()));

	    // Curse, Crazy and Decay: the same three rows above whose first float is 18, with the
	    // other values zero.
	    PrimaryElements = new[] {
	    	Pumpkin.Element.Curse,
	    	Pumpkin.Element.Crazy,
	    	Pumpkin.Element.Decay,
	    };

	    var Ele0 = Pumpkin.EnemyEleBuffMod.Ele0;
	    var Ele1 = Pumpkin.EnemyEleBuffMod.Ele1;

	    // Corrosion combined with the Ele0 array by addFoot; this runs after Ele0 is read and
	    // before any table uses it.
	    SecondaryElements = Pumpkin.Utils.addFoot(Pumpkin.Element.Corrosion, Ele0);

	    // Maps an enemy type name to two element arrays, which ChrDictEntryBuilder turns into a
	    // pair of ChcsObj choices. Names are case-sensitive string keys and must be unique, or
	    // CreateDictionary throws. Most rows repeat Ele0 or Ele1 on both sides; rows such as
	    // crossSpear or viking hold a wider first set and a single fixed element in the second.
	    ChrDict = (IDictionary<string,Tuple<Pumpkin.Utils.ChcsObj<Pumpkin.Element>,Pumpkin.Utils.ChcsObj<Pumpkin.Element>>>)CreateDictionary<string, Tuple<Pumpkin.Utils.ChcsObj<Pumpkin.Element>, Pumpkin.Utils.ChcsObj<Pumpkin.Element>>>(
		Pumpkin.Utils.op_BarGreaterGreater(
		    new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>[] {
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("knightSword", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("knightSpear", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("crossSpear", Ele0, new[]{Pumpkin.Element.Lightning}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("zombieHammer", Ele1, Ele1),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("tunic", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("prisonerKnight", Ele1, Ele1),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("mageKnight0", new[]{Pumpkin.Element.Lightning}, new[]{Pumpkin.Element.Lightning}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("mageKnight1", new[]{Pumpkin.Element.Freeze}, new[]{Pumpkin.Element.Freeze}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("rapier", new[]{Pumpkin.Element.Fire}, new[]{Pumpkin.Element.Fire}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("graveyardKeeper", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("robber", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("graveyardKeeper2", Ele0, new[]{Pumpkin.Element.Lightning}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>
			    ("nun", Pumpkin.Utils.addFoot(Pumpkin.Element.HolyAtk, Ele0),
				    Pumpkin.Utils.addFoot(Pumpkin.Element.HolyAtk, Ele0)),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("heavyKnight", new[]{Pumpkin.Element.HolyAtk}, new[]{Pumpkin.Element.HolyAtk}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("paladin1", new[]{Pumpkin.Element.HolyAtk}, new[]{Pumpkin.Element.HolyAtk}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("knightA0", Ele0, new[]{Pumpkin.Element.Fire}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("knightA1", Ele0, new[]{Pumpkin.Element.Freeze}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("plague", Ele1, Ele1),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("viking", Ele0, new[]{Pumpkin.Element.Freeze}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("scout", Ele0, new[]{Pumpkin.Element.Lightning}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>
			    ("nun2", Pumpkin.Utils.addFoot(Pumpkin.Element.HolyAtk, Ele0),
				Pumpkin.Utils.addFoot(Pumpkin.Element.HolyAtk, Ele0)),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("superHammer", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("wandering", Ele0, new[]{Pumpkin.Element.Freeze}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("mummy2", new[]{Pumpkin.Element.Crazy}, new[]{Pumpkin.Element.Crazy}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("scout2", new[]{Pumpkin.Element.Fire}, new[]{Pumpkin.Element.Fire}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("mummy", new[]{Pumpkin.Element.Crazy}, new[]{Pumpkin.Element.Crazy}),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("ass1", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("assLeader", Ele0, Ele0),
			// The scenes' characters that join from the fourth difficulty, as the rosters have
			// them, take the plainest row.
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("darkKnight", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("axeMan", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("joker", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("thirdKnight", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("hunter", Ele0, Ele0),
			new Tuple<string,Pumpkin.Element[],Pumpkin.Element[]>("inquisitor", Ele0, Ele0),
		    },
		    new Pumpkin.EnemyEleBuffMod.ChrDictEntryBuilder()));
	    
	    // Every BodyGift enum value, kept only where IsFilterableGiftFunc accepts it. Adding an
	    // enum member puts it here automatically unless IsFilterableGiftFunc rejects it.
	    BodyGifts = Pumpkin.Utils.filter<Pumpkin.BodyGift>()
		.Invoke(new Pumpkin.BodyGiftMod.IsFilterableGiftFunc())
		.Invoke(Pumpkin.Utils.enumVals<Pumpkin.BodyGift>());

	    // The four base resources, converted by ToExtraMatFunc into ExtraMat values; the order
	    // of this array is kept in the result.
	    ExtraMats = Pumpkin.Utils.op_BarGreaterGreater(
		new[]{
		    Pumpkin.BaseRsc.BoneDust, Pumpkin.BaseRsc.Herb, Pumpkin.BaseRsc.Heart, Pumpkin.BaseRsc.Crystal
		},
		new Pumpkin.BodyGiftMod.ToExtraMatFunc());

	    ExtraMatGiftDict = (IDictionary<Pumpkin.ExtraMat,Pumpkin.BodyGift[]>)CreateDictionary<Pumpkin.ExtraMat,Pumpkin.BodyGift[]>(
		    Pumpkin.Utils.op_BarGreaterGreater(Pumpkin.BodyGiftMod.ExtraMats, new Pumpkin.BodyGiftMod.GiftsForExtraMatFunc()));
	    
	    // BodyGifts filtered by IsNotAutoGiftFunc.
	    BodyGiftsNoAuto = Microsoft.FSharp.Collections.ArrayModule.Filter<Pumpkin.BodyGift>(
		    new Pumpkin.BodyGiftMod.IsNotAutoGiftFunc(), Pumpkin.BodyGiftMod.BodyGifts);
	    
	    // Each row is (attribute, lower bound, upper bound); ToRangePairFunc builds the
	    // dictionary entry from it. Keep lower ≤ upper: for example HpMax spans 120 to 300, a
	    // width of 180, while RollDis spans only 2.2 to 2.3.
	    ChrValueDict = (IDictionary<Pumpkin.Attr,Tuple<float,float>>)CreateDictionary<Pumpkin.Attr,Tuple<float,float>>(Pumpkin.Utils.op_BarGreaterGreater(new[]{
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.HpDmg, 7.5f, 22.5f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.BalDmg, 7.5f, 22.5f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.BonePressMax, 80f, 120f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.ToughChc, 0.15f, 0.25f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.AtkStability, 0f, 15f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.HpMax, 120f, 300f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.DgeTime, 0.18f, 0.25f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.ParryEft, 20f, 35f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.HitDis, 0.6f, 0.75f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.BalMax, 120f, 300f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.MoveSpd, 0.95f, 1.15f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.DashFwdDis, 1.6f, 2.15f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.DashBwdDis, 0.95f, 1.35f),
			    new Tuple<Pumpkin.Attr,float,float>(Pumpkin.Attr.RollDis, 2.2f, 2.3f),
		    },
		    new Pumpkin.ChrDataMod.ToRangePairFunc()));
		
	    // Built from ChrValueDict above, each row mapped by MakeRangeDiffFunc.
	    EquipValueDict = (IDictionary<Pumpkin.Attr,Tuple<float,float>>)CreateDictionary<Pumpkin.Attr,Tuple<float,float>>(
			Pumpkin.Utils.toArray<Tuple<Pumpkin.Attr,Tuple<float,float>>>().Invoke(
			    Microsoft.FSharp.Collections.SeqModule.Map(new Pumpkin.ChrDataMod.MakeRangeDiffFunc(), Pumpkin.ChrDataMod.ChrValueDict)));

	    // One row for each character the rosters name: the scenes' own, the free ones, the hidden ones,
	    // the bosses, the last hall's goat, the demon and the gold men; any other name reads knightA0's
	    // row. Nothing sets them apart, so every row is the plainest: each attribute in the middle of its
	    // range, one kill worth the first level's experience, no element, a sword in the right hand only,
	    // the room's own least distance, heavy armour and its steps, and the default AI.
	    string[] names = {
		"knightSpear", "knightSword", "darkKnight", "crossSpear", "zombieHammer", "prisonerKnight", "axeMan", "tunic",
		"mageKnight0", "rapier", "joker", "mageKnight1", "robber", "graveyardKeeper", "thirdKnight", "hunter",
		"heavyKnight", "nun", "inquisitor", "paladin1", "knightA0", "scout", "plague", "wandering",
		"ass1", "assLeader", "mummy", "mummy2", "scout2", "knightA1", "superHammer", "viking", "graveyardKeeper2", "nun2", "goat", "demon", "gold0", "gold1" };
	    Tuple<Pumpkin.Attr, int>[] middle = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(ChrValueDict.Keys, a => Tuple.Create(a, 50)));
	    ChrBaseDict = CreateDictionary(System.Linq.Enumerable.Select(names, x =>
		Pumpkin.ChrDataMod.chrBaseKeyValue(x, middle, 80, "", "heavy", "0,0", "", 1.2f, (int)Pumpkin.ChrBase.Armor.Heavy, "sword", "sword")));
	    ChrAiDict = CreateDictionary(System.Linq.Enumerable.Select(names, x => Tuple.Create(x, Pumpkin.AI.DefChrAi)));
	    // Every callback slot gets a default function object, so a slot is non-null after this
	    // constructor even if nothing else assigns it.
	    showLoopFx = new Pumpkin.FSharpFunc.ShowLoopFxFunc();
	    showDmgedPart = new Pumpkin.FSharpFunc.ShowDmgedPartFunc();
	    endCamDark = new Pumpkin.FSharpFunc.EndCamDarkFunc();
	    rfshSelChrs = new Pumpkin.FSharpFunc.RefreshSelChrsFunc();
	    bigBoneBreak = new Pumpkin.FSharpFunc.BigBoneBreakFunc();
	    stopBottomMenuUi = new Pumpkin.FSharpFunc.StopBottomMenuUiFunc();
	    rfshBottomMenuImgUi = new Pumpkin.FSharpFunc.RefreshBottomMenuImgUiFunc();
	    runSelChrsUi = new Pumpkin.FSharpFunc.RunSelChrsUiFunc();
	    ReduceBoneInjCnt = new Pumpkin.FSharpFunc.ReduceBoneInjCntFunc();
	    ReduceEleCnt = new Pumpkin.FSharpFunc.ReduceEleCntFunc();
	    toCrazy = new Pumpkin.FSharpFunc.ToCrazyFunc();
	    setAiAndInput = new Pumpkin.FSharpFunc.SetAiAndInputFunc();
	    runElementTut = new Pumpkin.FSharpFunc.RunElementTutFunc();
	    runOtherTut = new Pumpkin.FSharpFunc.RunOtherTutFunc();
	    isCaveRoom = new Pumpkin.FSharpFunc.IsCaveRoomFunc();
	    holyAtk = new Pumpkin.FSharpFunc.HolyAtkFunc();
	    openDecompUi = new Pumpkin.FSharpFunc.OpenDecompUiFunc();
	}

        /// <summary>
        /// Callback slots are mutable statics that other code may replace; a replacement is seen by
        /// every caller from then on.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpFunc<System.Tuple<string,UnityEngine.Transform,bool>,UnityEngine.GameObject> showLoopFx = null;
        internal static Microsoft.FSharp.Core.FSharpFunc<System.Tuple<int,int>,Microsoft.FSharp.Core.Unit> showDmgedPart = null;
        internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit> endCamDark = null;
	
	internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit> rfshSelChrs = null;
	internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit> stopBottomMenuUi = null;
	
	internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit> bigBoneBreak = null;
	internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit> rfshBottomMenuImgUi = null;
	internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit> runSelChrsUi = null;
	internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit> ReduceBoneInjCnt = null;

	internal static Microsoft.FSharp.Core.FSharpFunc<Pumpkin.Element,Microsoft.FSharp.Core.Unit> ReduceEleCnt = null;
	internal static Microsoft.FSharp.Core.FSharpFunc<bool,Microsoft.FSharp.Core.Unit> toCrazy = null;

	internal static Microsoft.FSharp.Core.FSharpFunc<bool,Microsoft.FSharp.Core.Unit> setAiAndInput = null;
	internal static Microsoft.FSharp.Core.FSharpFunc<Pumpkin.Element,Microsoft.FSharp.Core.Unit> runElementTut = null;
	internal static Microsoft.FSharp.Core.FSharpFunc<Pumpkin.OtherTutTyp,Microsoft.FSharp.Core.Unit> runOtherTut = null;
	
	internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,bool> isCaveRoom = null;
	internal static Microsoft.FSharp.Core.FSharpFunc<UnityEngine.Vector3,Microsoft.FSharp.Core.Unit> holyAtk = null;
	/// <summary>
	/// Not set in the static constructor; starts at 0.
	/// </summary>
	internal static int InitialCount = 0;
	internal static Microsoft.FSharp.Core.FSharpFunc<Tuple<int,int>,Unit> openDecompUi = null;
	
        /// <summary>
        /// Returns its argument unchanged; Serializable so instances can be stored with the data
        /// that holds them.
        /// </summary>
        [Serializable]
        internal sealed class IdentityIntFunc : Microsoft.FSharp.Core.FSharpFunc<int, int> {
	    public override int Invoke(int x) {
		return x;
	    }
	}
        /// <summary>
        /// Wraps an int as a MoveDis attack tag.
        /// </summary>
        [Serializable]
        internal sealed class MoveDisTagFactory : Microsoft.FSharp.Core.FSharpFunc<int, Pumpkin.AtkTag> {
	    public override Pumpkin.AtkTag Invoke(int arg0) {
		return Pumpkin.AtkTag.NewMoveDis(arg0);
	    }
	}
        /// <summary>
        /// Same behaviour as IdentityIntFunc, kept as its own type.
        /// </summary>
        [Serializable]
        internal sealed class IdentityIntCopy : Microsoft.FSharp.Core.FSharpFunc<int, int> {
	    public override int Invoke(int x) {
		return x;
	    }
	}
	/// <summary>
	/// Wraps an int as a Spd attack tag.
	/// </summary>
	[Serializable]
	internal sealed class SpeedTagFactory : Microsoft.FSharp.Core.FSharpFunc<int, Pumpkin.AtkTag> {
	    public override Pumpkin.AtkTag Invoke(int arg0) {
		return Pumpkin.AtkTag.NewSpd(arg0);
	    }
	}

	/// <summary>
	/// True only when x is strictly greater than the character's ExpValue at the moment of the call;
	/// equal values give false. The character is held by reference, so later changes to ExpValue change
	/// the result.
	/// </summary>
	[Serializable]
        internal sealed class ThresholdCheck : Microsoft.FSharp.Core.FSharpFunc<int, bool> {
            public Pumpkin.ChrPlus Character;
            internal ThresholdCheck(Pumpkin.ChrPlus s) {
                this.Character = s;
            }
            public override bool Invoke(int x) {
                return x > Character.ExpValue;
            }
        }
    }
}
