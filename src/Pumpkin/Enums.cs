/*
 * Declares serializable enums in which every member has an explicit integer value, so a stored
 * number keeps naming the same member even if members are reordered. Values sit in blocks of tens
 * or hundreds with gaps between them. Casting an unassigned number, such as 16 to OtherTutTyp,
 * still compiles, but Enum.IsDefined returns false for it.
 */
using System;

namespace Pumpkin
{
    [Serializable]
    public enum OtherTutTyp
    {
        /// <summary>
        /// Values run in blocks: 0–15, 100–104, 200–201, 300–309, 400 and 500–504. A new member
        /// that reuses a taken number gives one value two names, and ToString may return either of
        /// them.
        /// </summary>
        Decay      = 0
        , CrudChr    = 1
        , ManageCorpse = 2
        , Potion     = 3
        , Equip      = 4
        , RepairBone = 5
        , FillMeat   = 6
        , Skeleton   = 7
        , BoneMemory = 8
        , InpireAtk  = 9
        , Bone       = 10
        , ReadBook   = 11
        , SelChr     = 12
        , DemonSoul  = 13
        , FstBattle  = 14
        , MonsterSkeleton = 15
            
        , Faint = 100
        , Awake = 101
        , BoneBreak      = 102
        , ComboDamage    = 103
        , BoneUnreset    = 104
                             
        , BodyRemains    = 200
        , BloodActive    = 201
        
        , Atk      = 300
        , Fountain = 301
        , Level    = 302
        , Teleport = 303
        , Blood    = 304
        , SoulAtk  = 305
        , BoneMemory2 = 306
        , HP       = 307
        , AreaLevel = 308
        , DefeatMode = 309

        , MagicDef = 400

        , TowerEquipment = 500
    	, TowerExp       = 501
    	, TowerDecay     = 502
        , HeroSoul       = 503
        , Acid           = 504
    }

    [Serializable]
    public enum FightTutTyp
    {
    	/// <summary>
    	/// The enum has no Flags attribute, so All (6) is an ordinary value and not a combination
    	/// of the others.
    	/// </summary>
    	Free        = 0
    	, Roll        = 1
    	, Parry       = 2
    	, GoodParry   = 3
    	, StabAnswer  = 4
    	, SoulAtk    = 5
    	, All         = 6
    	, SkillAnswer = 99
    	, BoneDmg0    = 100
    	, BoneDmg1    = 101
    	, Decay0     = 102
    	, Decay1     = 103
    	, Decay2     = 104
    	, Atk = 105

    	, Equipment0 = 200
    	, Equipment1 = 201

	, CrudBody = 210

	, ToMap      = 300
	, ToNextDay  = 310


	, _CorpseExplosion = 777

	// Spaced by ten, so that no value is one more than another and the step to the next lesson
	// never lands on them.
	, Attack    = 800
	, BoneDmged = 810
	, Dodge     = 820
	, Evade     = 830
	, Forward   = 840
	, GetLp     = 850
    }

    [Serializable]
    public enum InitPlace
    {
      /// <summary>
      /// Members step by ten. LeftHand2 and FrontOnGnd sit one above LeftHand and Front.
      /// UpperChest, at 0, is what an unset field holds.
      /// </summary>
      UpperChest = 0
    	, Bottom       = 10
    	, LeftHand     = 20
    	, LeftHand2    = 21
    	, RightHand    = 30
    	, Chest        = 40
    	, LowerChest   = 50
    	, Neck         = 60
    	, Front        = 70
    	, FrontOnGnd   = 71
    }
    

    [Serializable]
    public enum HeroBuff
    {
    	/// <summary>
    	/// Source order differs from numeric order. MeltEquipIron and RecastEquipIron (30 and 31)
    	/// are declared after TeleportDef (80), yet Enum.GetValues, which sorts by value, lists
    	/// them right after RecyclingBone (21).
    	/// </summary>
    	CrudDay = 0
    	, RepairDay = 1
    
	, CrudMeatNeed = 10
    	, RepairBoneNeed = 11
    	, SkeletonBoneNeed = 12
    	, RecyclingMeat = 20
    	, RecyclingBone = 21
    	, MeatFill = 50
    	, BoneMemory = 60
    	, MapInfo = 70
    	, TeleportDef = 80
    	, MeltEquipIron = 30
    	, RecastEquipIron = 31
	    , GainCrystal   = 90
	    , GainMeat   = 100
	    , GainBone   = 110
	    , GainEye= 111

      , CantRead  = 1100
        , CantFight = 1200
    	, CantPotion = 1300
      , ActiveDay = 1400
      , BoxForce  = 1500

      , UseEvt    = 1600

      , TalkExpHalf        = 1700
      , AtkNorExpDouble    = 1800
      , AtkCrsExpDouble    = 1801
      , AtkEleExpDouble    = 1802
      , SpecSkillExpDouble = 1803
      , CraftMatExpDouble  = 1804
      , HdSizeDouble       = 1900
      , HpSizeDouble       = 1901
      , BalSizeDouble      = 1902
      , HpBalRatio         = 2000
      , BalHpRatio         = 2001
      , OpenForce          = 2100
    }
    [Serializable]
    public enum GameEvent
    {
    	/// <summary>
    	/// Fountain (4) is declared near the end, but Enum.GetValues places it between CrystalPile
    	/// (3) and CrystalChair (5). The value 20 is unassigned.
    	/// </summary>
    	IronMaiden =  0
    	, MagicBall = 1
    	, BackPortal= 2
    	, CrystalPile = 3
    	, CrystalChair = 5
    	, GoldChair = 6
	, SandClock = 7
	, FieldCoffin = 8
	, ConnectAltar = 9
	, Locker = 10
	, Vase = 11
  , Boiler = 12
  , Battle = 13
  , Burden = 14
  , CallEncounterDoom = 15
  , Cist = 16
  , Encounter = 17
  , EquipRack = 18
  , Forge = 19
  , Mine1 = 21
  , Trap5 = 22
  , Wish = 23
  , Fountain = 4
  , TowerCoffins = 100
  , TowerEquipment = 101
  , SpaceBall = 102
  , TowerIronMaiden = 103
  , Tomb = 104
    }

    [Serializable]
    public enum WeaponType
    {
    	/// <summary>
    	/// Values 3–9, 11 and 20–99 are unassigned, and 100–103 hold the four entries that follow.
    	/// </summary>
    	Sword = 0
    	, Axe =      1
    	, Dagger =   2
    	, Hammer =   10
    	, Shield =   12
    	, Polearm =  13
    	, Staff = 14
    	, Axe2 = 15
    	, BoomerangL = 16
    	, BoomerangR = 17
    	, ChainSaw = 18
    	, Shield3 = 19

    	, Fist = 100
    	, Magic = 101
    	, Punch = 102
    	, Foot = 103
    }

}
