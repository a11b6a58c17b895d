namespace Pumpkin
{
  /// <summary>
  /// This is an immutable record of a fighter's body points. Fields are set in the constructor and
  /// exposed through read-only properties, and equality and hashing go field by field. Build
  /// instances with FromAnimatorRoot so that the derived points and dictionaries are consistent.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class BodyTfs : global::System.IEquatable<global::Pumpkin.BodyTfs>, global::System.Collections.IStructuralEquatable
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rootTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform headTopTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform headTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform upperChestTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform chestTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform hipsTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform lShoulderTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rShoulderTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform lLowerLegTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rLowerLegTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rHandTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform lHandTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rWpTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform lWpTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform fChestTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform bChestTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform lChestTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rChestTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform lHipsTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rHipsTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform fHipsTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform bHipsTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform guard0Tf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform guard1Tf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rootPtYTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rootLeft0Tf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rootRight0Tf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rootLeft1Tf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rootRight1Tf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform lToesTf;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::UnityEngine.Transform rToesTf;
    /// <summary>
    /// Keyed by CheckTyp. RF, LF, RHArm and LHArm are always present; RH and LH appear only when
    /// their points were found.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Generic.IDictionary<global::Pumpkin.CheckTyp, global::Pumpkin.SegmentCollider> segmentCollidersByType;
    /// <summary>
    /// This is null unless the root is named "gold1", "demon" or "goldBoss".
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Generic.IDictionary<string, global::UnityEngine.Transform> otherTfsByName;
    
    /// <summary>
    /// The Field index on each property fixes the record's field order, 0 to 32. It must keep
    /// matching the constructor's parameter order, which ToString and reflection-based readers
    /// follow.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 0)]
    public global::UnityEngine.Transform root => this.rootTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 1)]
    public global::UnityEngine.Transform headTop => this.headTopTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 2)]
    public global::UnityEngine.Transform head => this.headTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 3)]
    public global::UnityEngine.Transform upperChest => this.upperChestTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 4)]
    public global::UnityEngine.Transform chest => this.chestTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 5)]
    public global::UnityEngine.Transform hips => this.hipsTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 6)]
    public global::UnityEngine.Transform lShoulder => this.lShoulderTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 7)]
    public global::UnityEngine.Transform rShoulder => this.rShoulderTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 8)]
    public global::UnityEngine.Transform lLowerLeg => this.lLowerLegTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 9)]
    public global::UnityEngine.Transform rLowerLeg => this.rLowerLegTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 10)]
    public global::UnityEngine.Transform rHand => this.rHandTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 11)]
    public global::UnityEngine.Transform lHand => this.lHandTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 12)]
    public global::UnityEngine.Transform rWp => this.rWpTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 13)]
    public global::UnityEngine.Transform lWp => this.lWpTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 14)]
    public global::UnityEngine.Transform fChest => this.fChestTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 15)]
    public global::UnityEngine.Transform bChest => this.bChestTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 16)]
    public global::UnityEngine.Transform lChest => this.lChestTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 17)]
    public global::UnityEngine.Transform rChest => this.rChestTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 18)]
    public global::UnityEngine.Transform lHips => this.lHipsTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 19)]
    public global::UnityEngine.Transform rHips => this.rHipsTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 20)]
    public global::UnityEngine.Transform fHips => this.fHipsTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 21)]
    public global::UnityEngine.Transform bHips => this.bHipsTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 22)]
    public global::UnityEngine.Transform guard0 => this.guard0Tf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 23)]
    public global::UnityEngine.Transform guard1 => this.guard1Tf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 24)]
    public global::UnityEngine.Transform rootPtY => this.rootPtYTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 25)]
    public global::UnityEngine.Transform rootLeft0 => this.rootLeft0Tf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 26)]
    public global::UnityEngine.Transform rootRight0 => this.rootRight0Tf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 27)]
    public global::UnityEngine.Transform rootLeft1 => this.rootLeft1Tf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 28)]
    public global::UnityEngine.Transform rootRight1 => this.rootRight1Tf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 29)]
    public global::UnityEngine.Transform lToes => this.lToesTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 30)]
    public global::UnityEngine.Transform rToes => this.rToesTf;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 31)]
    public global::System.Collections.Generic.IDictionary<global::Pumpkin.CheckTyp, global::Pumpkin.SegmentCollider> segmentColliderDict => this.segmentCollidersByType;
      
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int) 32)]
    public global::System.Collections.Generic.IDictionary<string, global::UnityEngine.Transform> otherTfDict => this.otherTfsByName;
      
    public BodyTfs(
      global::UnityEngine.Transform root,
      global::UnityEngine.Transform headTop,
      global::UnityEngine.Transform head,
      global::UnityEngine.Transform upperChest,
      global::UnityEngine.Transform chest,
      global::UnityEngine.Transform hips,
      global::UnityEngine.Transform lShoulder,
      global::UnityEngine.Transform rShoulder,
      global::UnityEngine.Transform lLowerLeg,
      global::UnityEngine.Transform rLowerLeg,
      global::UnityEngine.Transform rHand,
      global::UnityEngine.Transform lHand,
      global::UnityEngine.Transform rWp,
      global::UnityEngine.Transform lWp,
      global::UnityEngine.Transform fChest,
      global::UnityEngine.Transform bChest,
      global::UnityEngine.Transform lChest,
      global::UnityEngine.Transform rChest,
      global::UnityEngine.Transform lHips,
      global::UnityEngine.Transform rHips,
      global::UnityEngine.Transform fHips,
      global::UnityEngine.Transform bHips,
      global::UnityEngine.Transform guard0,
      global::UnityEngine.Transform guard1,
      global::UnityEngine.Transform rootPtY,
      global::UnityEngine.Transform rootLeft0,
      global::UnityEngine.Transform rootRight0,
      global::UnityEngine.Transform rootLeft1,
      global::UnityEngine.Transform rootRight1,
      global::UnityEngine.Transform lToes,
      global::UnityEngine.Transform rToes,
      global::System.Collections.Generic.IDictionary<global::Pumpkin.CheckTyp, global::Pumpkin.SegmentCollider> segmentColliderDict,
      global::System.Collections.Generic.IDictionary<string, global::UnityEngine.Transform> otherTfDict)
    {
      // References are stored as given, with no null checks. The two dictionaries are held by
      // reference, so changes made through another holder show up here.
      this.rootTf = root;
      this.headTopTf = headTop;
      this.headTf = head;
      this.upperChestTf = upperChest;
      this.chestTf = chest;
      this.hipsTf = hips;
      this.lShoulderTf = lShoulder;
      this.rShoulderTf = rShoulder;
      this.lLowerLegTf = lLowerLeg;
      this.rLowerLegTf = rLowerLeg;
      this.rHandTf = rHand;
      this.lHandTf = lHand;
      this.rWpTf = rWp;
      this.lWpTf = lWp;
      this.fChestTf = fChest;
      this.bChestTf = bChest;
      this.lChestTf = lChest;
      this.rChestTf = rChest;
      this.lHipsTf = lHips;
      this.rHipsTf = rHips;
      this.fHipsTf = fHips;
      this.bHipsTf = bHips;
      this.guard0Tf = guard0;
      this.guard1Tf = guard1;
      this.rootPtYTf = rootPtY;
      this.rootLeft0Tf = rootLeft0;
      this.rootRight0Tf = rootRight0;
      this.rootLeft1Tf = rootLeft1;
      this.rootRight1Tf = rootRight1;
      this.lToesTf = lToes;
      this.rToesTf = rToes;
      this.segmentCollidersByType = segmentColliderDict;
      this.otherTfsByName = otherTfDict;
    }

    /// <summary>
    /// "%+A" prints every field with its name, including both dictionaries.
    /// </summary>
    public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Pumpkin.BodyTfs, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Pumpkin.BodyTfs, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Pumpkin.BodyTfs>("%+A")).Invoke(this);

    /// <summary>
    /// The hash combines all 33 fields, folding from the last field (otherTfsByName) to the first
    /// (rootTf). Each step adds the field hash to (previous &lt;&lt; 6) + (previous &gt;&gt; 2).
    /// The sums are expected to wrap on overflow, so this must stay in an unchecked context.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int hash1 = 0;
      // hash1 is 0, so both shift terms vanish here and hash2 is -1640531527 plus the hash of
      // otherTfsByName.
      int hash2 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Generic.IDictionary<string, global::UnityEngine.Transform>>(comp, this.otherTfsByName) + ((hash1 << 6) + (hash1 >> 2)));
      int hash3 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Generic.IDictionary<global::Pumpkin.CheckTyp, global::Pumpkin.SegmentCollider>>(comp, this.segmentCollidersByType) + ((hash2 << 6) + (hash2 >> 2)));
      int hash4 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rToesTf) + ((hash3 << 6) + (hash3 >> 2)));
      int hash5 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lToesTf) + ((hash4 << 6) + (hash4 >> 2)));
      int hash6 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootRight1Tf) + ((hash5 << 6) + (hash5 >> 2)));
      int hash7 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootLeft1Tf) + ((hash6 << 6) + (hash6 >> 2)));
      int hash8 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootRight0Tf) + ((hash7 << 6) + (hash7 >> 2)));
      int hash9 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootLeft0Tf) + ((hash8 << 6) + (hash8 >> 2)));
      int hash10 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootPtYTf) + ((hash9 << 6) + (hash9 >> 2)));
      int hash11 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.guard1Tf) + ((hash10 << 6) + (hash10 >> 2)));
      int hash12 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.guard0Tf) + ((hash11 << 6) + (hash11 >> 2)));
      int hash13 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.bHipsTf) + ((hash12 << 6) + (hash12 >> 2)));
      int hash14 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.fHipsTf) + ((hash13 << 6) + (hash13 >> 2)));
      int hash15 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rHipsTf) + ((hash14 << 6) + (hash14 >> 2)));
      int hash16 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lHipsTf) + ((hash15 << 6) + (hash15 >> 2)));
      int hash17 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rChestTf) + ((hash16 << 6) + (hash16 >> 2)));
      int hash18 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lChestTf) + ((hash17 << 6) + (hash17 >> 2)));
      int hash19 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.bChestTf) + ((hash18 << 6) + (hash18 >> 2)));
      int hash20 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.fChestTf) + ((hash19 << 6) + (hash19 >> 2)));
      int hash21 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lWpTf) + ((hash20 << 6) + (hash20 >> 2)));
      int hash22 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rWpTf) + ((hash21 << 6) + (hash21 >> 2)));
      int hash23 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lHandTf) + ((hash22 << 6) + (hash22 >> 2)));
      int hash24 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rHandTf) + ((hash23 << 6) + (hash23 >> 2)));
      int hash25 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rLowerLegTf) + ((hash24 << 6) + (hash24 >> 2)));
      int hash26 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lLowerLegTf) + ((hash25 << 6) + (hash25 >> 2)));
      int hash27 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rShoulderTf) + ((hash26 << 6) + (hash26 >> 2)));
      int hash28 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lShoulderTf) + ((hash27 << 6) + (hash27 >> 2)));
      int hash29 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.hipsTf) + ((hash28 << 6) + (hash28 >> 2)));
      int hash30 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.chestTf) + ((hash29 << 6) + (hash29 >> 2)));
      int hash31 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.upperChestTf) + ((hash30 << 6) + (hash30 >> 2)));
      int hash32 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.headTf) + ((hash31 << 6) + (hash31 >> 2)));
      int hash33 = (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.headTopTf) + ((hash32 << 6) + (hash32 >> 2)));
      // rootTf is folded last. Any field added to the type has to be added here, in both Equals
      // methods and in the constructor, or equal values can hash differently.
      return (int) (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootTf) + ((hash33 << 6) + (hash33 >> 2)));
    }

    /// <summary>
    /// This uses the same generic comparer that Equals(object) relies on through Equals(BodyTfs),
    /// which keeps hashing consistent with equality.
    /// </summary>
    public sealed override int GetHashCode() => this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// This compares all 33 fields in declaration order with the given comparer and stops at the
    /// first mismatch. Any object that is not a BodyTfs gives false.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      var other = obj as global::Pumpkin.BodyTfs;
      return other != null
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootTf, other.rootTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.headTopTf, other.headTopTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.headTf, other.headTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.upperChestTf, other.upperChestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.chestTf, other.chestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.hipsTf, other.hipsTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lShoulderTf, other.lShoulderTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rShoulderTf, other.rShoulderTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lLowerLegTf, other.lLowerLegTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rLowerLegTf, other.rLowerLegTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rHandTf, other.rHandTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lHandTf, other.lHandTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rWpTf, other.rWpTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lWpTf, other.lWpTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.fChestTf, other.fChestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.bChestTf, other.bChestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lChestTf, other.lChestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rChestTf, other.rChestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lHipsTf, other.lHipsTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rHipsTf, other.rHipsTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.fHipsTf, other.fHipsTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.bHipsTf, other.bHipsTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.guard0Tf, other.guard0Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.guard1Tf, other.guard1Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootPtYTf, other.rootPtYTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootLeft0Tf, other.rootLeft0Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootRight0Tf, other.rootRight0Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootLeft1Tf, other.rootLeft1Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rootRight1Tf, other.rootRight1Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.lToesTf, other.lToesTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::UnityEngine.Transform>(comp, this.rToesTf, other.rToesTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Generic.IDictionary<global::Pumpkin.CheckTyp, global::Pumpkin.SegmentCollider>>(comp, this.segmentCollidersByType, other.segmentCollidersByType)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Generic.IDictionary<string, global::UnityEngine.Transform>>(comp, this.otherTfsByName, other.otherTfsByName);
    }

    /// <summary>
    /// A new array is built on every access, always ordered upper chest, hips, head.
    /// </summary>
    public global::UnityEngine.Transform[] mainTfs => new global::UnityEngine.Transform[3]
    {
      this.upperChestTf,
      this.hipsTf,
      this.headTf
    };

    /// <summary>
    /// This holds Transforms rather than positions, so callers read the current pose when they use
    /// it. The leg pairs list the lower leg first and the hips second, the reverse of the first two
    /// pairs' top-down order.
    /// </summary>
    public global::System.Tuple<global::UnityEngine.Transform, global::UnityEngine.Transform>[] mainSegments => new global::System.Tuple<global::UnityEngine.Transform, global::UnityEngine.Transform>[4]
    {
      new global::System.Tuple<global::UnityEngine.Transform, global::UnityEngine.Transform>(this.headTopTf, this.upperChestTf),
      new global::System.Tuple<global::UnityEngine.Transform, global::UnityEngine.Transform>(this.upperChestTf, this.hipsTf),
      new global::System.Tuple<global::UnityEngine.Transform, global::UnityEngine.Transform>(this.lLowerLegTf, this.hipsTf),
      new global::System.Tuple<global::UnityEngine.Transform, global::UnityEngine.Transform>(this.rLowerLegTf, this.hipsTf)
    };

    /// <summary>
    /// Builds the hit-test lines from world positions read at the moment of the call. The result is
    /// a snapshot and goes stale as soon as the pose changes. isStab selects the reduced spine-only
    /// set, isDge leaves out the hip-to-shin lines, and isStunOrParry adds the lines spanned by the
    /// five root children.
    /// </summary>
    public global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>[] segments(
      bool isStab,
      bool isStunOrParry,
      bool isDge)
    {
      // These are the two hip-to-shin lines, hips first. Both branches below append them unless
      // isDge is set.
      var tupleVector3Array = new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>[2]
      {
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.hipsTf.position, this.lLowerLegTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.hipsTf.position, this.rLowerLegTf.position)
      };
      // A stab is tested against the spine and head line only, plus the legs when not dodging.
      if (isStab)
      {
        var collider = new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>[2]
        {
          new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.hipsTf.position, this.upperChestTf.position),
          new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.upperChestTf.position, this.headTopTf.position)
        };
        // With isStunOrParry, the root-to-rootPtY line is passed to Utils.addFoot together with
        // the list. Without it, the result has 4 lines, or 2 when dodging.
        return isStunOrParry ? global::Pumpkin.Utils.addFoot<global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>>(new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.rootTf.position, this.rootPtYTf.position), (isDge ? collider : global::Pumpkin.Utils.op_PlusPlus<global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>>(collider, tupleVector3Array))) : (isDge ? collider : global::Pumpkin.Utils.op_PlusPlus<global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>>(collider, tupleVector3Array));
      }
      // The 13 lines are:
      var collider1 = new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>[13]
      {
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.hipsTf.position, this.upperChestTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.lShoulderTf.position, this.rShoulderTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.lShoulderTf.position, this.hipsTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.rShoulderTf.position, this.hipsTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.upperChestTf.position, this.headTopTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.lLowerLegTf.position, this.hipsTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.rLowerLegTf.position, this.hipsTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.lChestTf.position, this.rChestTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.bChestTf.position, this.fChestTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.lChestTf.position, this.rHipsTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.rChestTf.position, this.lHipsTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.fChestTf.position, this.bHipsTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.bChestTf.position, this.fHipsTf.position)
      };
      // Appending the legs gives 15 lines. When dodging, the count stays at 13.
      if (!isDge)
        collider1 = global::Pumpkin.Utils.op_PlusPlus<global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>>(collider1, tupleVector3Array);
      // Stun or parry appends the vertical root line and the two horizontal bars from the root
      // children. The non-stab total is therefore 13, 15, 16 or 18.
      return isStunOrParry ? global::Pumpkin.Utils.op_PlusPlus<global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>>(collider1, new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>[3]
      {
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.rootTf.position, this.rootPtYTf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.rootLeft0Tf.position, this.rootRight0Tf.position),
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.rootLeft1Tf.position, this.rootRight1Tf.position)
      }) : collider1;
    }

    /// <summary>
    /// The guard line from guard0 to guard1 is always element 0, and the body lines from segments()
    /// follow from index 1. The length is segments() plus one; for example, a non-stab, non-dodge,
    /// non-stun call returns 16.
    /// </summary>
    public global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>[] bodyAndGuardColliders(
      bool isStab,
      bool isStunParry,
      bool isDge)
    {
      return global::Pumpkin.Utils.op_PlusPlus<global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>>(new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>[1]
      {
        new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Vector3>(this.guard0Tf.position, this.guard1Tf.position)
      }, this.segments(isStab, isStunParry, isDge));
    }

    public static global::Pumpkin.BodyTfs FromAnimatorRoot(global::UnityEngine.Transform root)
    {
      var dictionary = global::Pumpkin.Utils.tfDict(root.gameObject);
      var component = global::Pumpkin.Utils.comp<global::UnityEngine.Animator>(root.gameObject);
      global::UnityEngine.Transform transform1 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.UpperChest);
      global::UnityEngine.Transform upperChestBone;
      // A humanoid rig may leave UpperChest unmapped, so GetBoneTransform can return null. The
      // "__upperChest" point is tried next and the Hips bone last. With that last fallback, hips
      // and upperChest are the same Transform, and the hips-to-upper-chest segments have zero
      // length.
      if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<global::UnityEngine.Transform>(transform1, (global::UnityEngine.Transform) null))
      {
        if (dictionary.ContainsKey("__upperChest"))
          upperChestBone = dictionary["__upperChest"];
        else
        {
          global::Pumpkin.Utils.dLog1(((global::UnityEngine.Object) root).name, "::::not ContainsKey __upperChest");
          upperChestBone = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.Hips);
        }
      }
      else
        upperChestBone = transform1;
      // The RH and LH triples pass through CheckTypeTransformsExist before lookup. A hand type
      // that fails that test is dropped, and its key never appears in segmentColliderDict.
      var dict1 = global::Pumpkin.Utils.op_BarGreaterGreater<global::Pumpkin.CheckTyp, global::System.Tuple<global::Pumpkin.CheckTyp, string, string>>(new global::Pumpkin.CheckTyp[2]
      {
        global::Pumpkin.CheckTyp.RH,
        global::Pumpkin.CheckTyp.LH
      }, (global::Microsoft.FSharp.Core.FSharpFunc<global::Pumpkin.CheckTyp, global::System.Tuple<global::Pumpkin.CheckTyp, string, string>>) new global::Bootstrap.SkillDelegates.CheckTypeNameBuilder());
      var tupleArray = global::Pumpkin.Utils.op_BarGreaterGreater<global::System.Tuple<global::Pumpkin.CheckTyp, string, string>, global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>>(global::Pumpkin.Utils.filter<global::System.Tuple<global::Pumpkin.CheckTyp, string, string>>().Invoke((global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::Pumpkin.CheckTyp, string, string>, bool>) new global::Bootstrap.SkillDelegates.CheckTypeTransformsExist(dictionary)).Invoke(dict1), (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::Pumpkin.CheckTyp, string, string>, global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>>) new global::Bootstrap.SkillDelegates.CheckTypeTransformLookup(dictionary));
      // Each foot segment runs from the lower leg to "__rFootEnd"/"__lFootEnd" when that point
      // exists, else to the toes bone. The toes bone is null when the rig maps no toes.
      var tupleArray1 = new global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>[2]
      {
        new global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>(global::Pumpkin.CheckTyp.RF, component.GetBoneTransform(global::UnityEngine.HumanBodyBones.RightLowerLeg), dictionary.ContainsKey("__rFootEnd") ? dictionary["__rFootEnd"] : component.GetBoneTransform(global::UnityEngine.HumanBodyBones.RightToes)),
        new global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>(global::Pumpkin.CheckTyp.LF, component.GetBoneTransform(global::UnityEngine.HumanBodyBones.LeftLowerLeg), dictionary.ContainsKey("__lFootEnd") ? dictionary["__lFootEnd"] : component.GetBoneTransform(global::UnityEngine.HumanBodyBones.LeftToes))
      };
      var tupleArray2 = new global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>[2]
      {
        new global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>(global::Pumpkin.CheckTyp.RHArm, component.GetBoneTransform(global::UnityEngine.HumanBodyBones.RightLowerArm), component.GetBoneTransform(global::UnityEngine.HumanBodyBones.RightHand)),
        new global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>(global::Pumpkin.CheckTyp.LHArm, component.GetBoneTransform(global::UnityEngine.HumanBodyBones.LeftLowerArm), component.GetBoneTransform(global::UnityEngine.HumanBodyBones.LeftHand))
      };
      // Entries are added in the order hands, feet, arms. RF, LF, RHArm and LHArm are always
      // present, so the dictionary holds 4 to 6 entries. The dictionary made by CreateDictionary
      // is read-only.
      var dictionary1 = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.CreateDictionary<global::Pumpkin.CheckTyp, global::Pumpkin.SegmentCollider>((global::System.Collections.Generic.IEnumerable<global::System.Tuple<global::Pumpkin.CheckTyp, global::Pumpkin.SegmentCollider>>) global::Pumpkin.Utils.op_BarGreaterGreater<global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>, global::System.Tuple<global::Pumpkin.CheckTyp, global::Pumpkin.SegmentCollider>>(global::Pumpkin.Utils.op_PlusPlus<global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>>(global::Pumpkin.Utils.op_PlusPlus<global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>>(tupleArray, tupleArray1), tupleArray2), (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::Pumpkin.CheckTyp, global::UnityEngine.Transform, global::UnityEngine.Transform>, global::System.Tuple<global::Pumpkin.CheckTyp, global::Pumpkin.SegmentCollider>>) new global::Bootstrap.SkillDelegates.CheckTypeSegmentBuilder()));
      // Every call creates five new children under root. Calling this again on the same root adds
      // another five beside the earlier ones, and only the newest five are referenced by the
      // returned value.
      var gameObject1 = new global::UnityEngine.GameObject("__rootPtY");
      gameObject1.transform.SetParent(root);
      var gameObject2 = new global::UnityEngine.GameObject("__rootLeft0");
      gameObject2.transform.SetParent(root);
      var gameObject3 = new global::UnityEngine.GameObject("__rootRight0");
      gameObject3.transform.SetParent(root);
      var gameObject4 = new global::UnityEngine.GameObject("__rootLeft1");
      gameObject4.transform.SetParent(root);
      var gameObject5 = new global::UnityEngine.GameObject("__rootRight1");
      gameObject5.transform.SetParent(root);
      // These positions are set after SetParent, so they are in root's local space and follow its
      // rotation and scale. Setting them before parenting would make them world positions. For
      // example, rootPtY sits 1.58 above root, and the two pairs are 0.7 wide (x from -0.35 to
      // 0.35) at heights 1.3 and 0.86.
      gameObject1.transform.localPosition = global::UnityEngine.Vector3.up * 1.58f;
      gameObject2.transform.localPosition = new global::UnityEngine.Vector3(-0.35f, 1.3f, 0.0f);
      gameObject3.transform.localPosition = new global::UnityEngine.Vector3(0.35f, 1.3f, 0.0f);
      gameObject4.transform.localPosition = new global::UnityEngine.Vector3(-0.35f, 0.86f, 0.0f);
      gameObject5.transform.localPosition = new global::UnityEngine.Vector3(0.35f, 0.86f, 0.0f);
      // The root's name selects the extra attachment points with an exact, case-sensitive match on
      // "gold1", "demon" or "goldBoss". Any other name yields null, so callers must check
      // otherTfDict for null before use.
      var dictionary2 = string.Equals(((global::UnityEngine.Object) root).name, "gold1") ? global::Microsoft.FSharp.Core.ExtraTopLevelOperators.CreateDictionary<string, global::UnityEngine.Transform>((global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::UnityEngine.Transform>>) global::Pumpkin.Utils.op_BarGreaterGreater<string, global::System.Tuple<string, global::UnityEngine.Transform>>(new string[7]
      {
        "__bowPt0",
        "__bowPt1",
        "__bowLine0",
        "__bowLine1",
        "__bowLineGo0",
        "__bowLineGo1",
        "__bowLinePos"
      }, (global::Microsoft.FSharp.Core.FSharpFunc<string, global::System.Tuple<string, global::UnityEngine.Transform>>) new global::Bootstrap.SkillDelegates.TransformLookupByName(dictionary))) : (string.Equals(((global::UnityEngine.Object) root).name, "demon") ? global::Microsoft.FSharp.Core.ExtraTopLevelOperators.CreateDictionary<string, global::UnityEngine.Transform>((global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::UnityEngine.Transform>>) global::Pumpkin.Utils.op_BarGreaterGreater<string, global::System.Tuple<string, global::UnityEngine.Transform>>(new string[9]
      {
        "__rightSkeletonHand",
        "__rightClaw",
        "__rightStab",
        "__leftSkeletonHand",
        "__leftClaw",
        "__leftStab",
        "__eye",
        "__lDagger",
        "__rDagger"
      }, (global::Microsoft.FSharp.Core.FSharpFunc<string, global::System.Tuple<string, global::UnityEngine.Transform>>) new global::Bootstrap.SkillDelegates.TransformLookupByNameB(dictionary))) : (string.Equals(((global::UnityEngine.Object) root).name, "goldBoss") ? global::Microsoft.FSharp.Core.ExtraTopLevelOperators.CreateDictionary<string, global::UnityEngine.Transform>((global::System.Collections.Generic.IEnumerable<global::System.Tuple<string, global::UnityEngine.Transform>>) global::Pumpkin.Utils.op_BarGreaterGreater<string, global::System.Tuple<string, global::UnityEngine.Transform>>(new string[4]
      {
        "__leftBlade",
        "__rightBlade",
        "__leftBlade2",
        "__lDagger"
      }, (global::Microsoft.FSharp.Core.FSharpFunc<string, global::System.Tuple<string, global::UnityEngine.Transform>>) new global::Bootstrap.SkillDelegates.TransformLookupByNameC(dictionary))) : (global::System.Collections.Generic.IDictionary<string, global::UnityEngine.Transform>) null));
      // The demon's daggers start hidden. The demon branch above always builds dictionary2, so it
      // is not null here. The indexer throws if either dagger name is absent from it.
      if (string.Equals(((global::UnityEngine.Object) root).name, "demon"))
      {
        ((global::UnityEngine.Component) dictionary2["__lDagger"]).gameObject.SetActive(false);
        ((global::UnityEngine.Component) dictionary2["__rDagger"]).gameObject.SetActive(false);
      }
      global::UnityEngine.Transform rootTransform = root;
      global::UnityEngine.Transform headTopBone;
      // When "__headTop" is missing, this logs and falls back to the Head bone. The head-top
      // segments then end at the head bone.
      if (dictionary.ContainsKey("__headTop"))
        headTopBone = dictionary["__headTop"];
      else
      {
        global::Pumpkin.Utils.dLog1(((global::UnityEngine.Object) root).name, ":::not ContainsKey __headTop");
        headTopBone = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.Head);
      }
      global::UnityEngine.Transform boneTransform2 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.Head);
      var tf = upperChestBone;
      global::UnityEngine.Transform hipsBone = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.Hips);
      global::UnityEngine.Transform boneTransform1 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.Chest);
      // The lShoulder and rShoulder fields receive the upper-arm bones, not shoulder bones. The
      // "shoulder" lines in segments() therefore run between the upper arms.
      global::UnityEngine.Transform boneTransform3 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.LeftUpperArm);
      global::UnityEngine.Transform boneTransform4 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.RightUpperArm);
      global::UnityEngine.Transform boneTransform5 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.LeftLowerLeg);
      global::UnityEngine.Transform boneTransform6 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.RightLowerLeg);
      global::UnityEngine.Transform boneTransform8 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.LeftToes);
      global::UnityEngine.Transform boneTransform7 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.RightToes);
      global::UnityEngine.Transform boneTransform9 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.LeftHand);
      global::UnityEngine.Transform boneTransform10 = component.GetBoneTransform(global::UnityEngine.HumanBodyBones.RightHand);
      // "__rWp" is required, and the indexer throws when it is missing. It is also the last
      // fallback for both guard points below.
      global::UnityEngine.Transform transform3 = dictionary["__rWp"];
      // The left weapon point is optional and stays null without "__lWp". Nothing in segments() or
      // bodyAndGuardColliders() reads it.
      global::UnityEngine.Transform transform4 = dictionary.ContainsKey("__lWp") ? dictionary["__lWp"] : (global::UnityEngine.Transform) null;
      // The preference order is "__guard0", then "__rh0", then "__rWp". If both guard lookups fall
      // back to "__rWp", guard0 and guard1 are the same Transform, and the guard segment has zero
      // length.
      string guard0Key;
      if (dictionary.ContainsKey("__guard0"))
        guard0Key = "__guard0";
      else if (dictionary.ContainsKey("__rh0"))
        guard0Key = "__rh0";
      else
      {
        global::Pumpkin.Utils.dLog<string>("not contains rh0");
        guard0Key = "__rWp";
      }
      var guard0 = dictionary[guard0Key];
      string guard1Key;
      if (dictionary.ContainsKey("__guard1"))
        guard1Key = "__guard1";
      else if (dictionary.ContainsKey("__rh1"))
        guard1Key = "__rh1";
      else
      {
        global::Pumpkin.Utils.dLog<string>("not contains rh1");
        guard1Key = "__rWp";
      }
      var guard1 = dictionary[guard1Key];
      // These body points, and "fHips" in the return statement, use names without the "__" prefix
      // and have no fallback. A missing one throws here.
      var guard2 = dictionary["lChest"];
      var guard3 = dictionary["rChest"];
      var guard4 = dictionary["fChest"];
      var guard5 = dictionary["bChest"];
      var guard6 = dictionary["lHips"];
      var guard7 = dictionary["rHips"];
      var guard8 = dictionary["bHips"];
      // The argument order must follow the constructor exactly. guard4 is fChest, guard5 is
      // bChest, guard2 is lChest, guard3 is rChest, guard6 is lHips, guard7 is rHips, fHips is
      // read inline and guard8 is bHips. The right hand comes before the left, and the five new
      // children fill rootPtY through rootRight1. Swapping two Transform arguments still compiles
      // and silently reshapes every segment.
      return new global::Pumpkin.BodyTfs(rootTransform, headTopBone, boneTransform2, tf, boneTransform1, hipsBone, boneTransform3, boneTransform4, boneTransform5, boneTransform6, boneTransform10, boneTransform9, transform3, transform4, guard4, guard5, guard2, guard3, guard6, guard7, dictionary["fHips"], guard8, guard0, guard1, gameObject1.transform, gameObject2.transform, gameObject3.transform, gameObject4.transform, gameObject5.transform, boneTransform8, boneTransform7, dictionary1, dictionary2);
    }

    /// <summary>
    /// This compares the same 33 fields, in the same order as the comparer overload. A null
    /// argument gives false.
    /// </summary>
    public bool Equals(global::Pumpkin.BodyTfs obj)
    {
      return this != null && !(obj is null)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rootTf, obj.rootTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.headTopTf, obj.headTopTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.headTf, obj.headTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.upperChestTf, obj.upperChestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.chestTf, obj.chestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.hipsTf, obj.hipsTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.lShoulderTf, obj.lShoulderTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rShoulderTf, obj.rShoulderTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.lLowerLegTf, obj.lLowerLegTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rLowerLegTf, obj.rLowerLegTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rHandTf, obj.rHandTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.lHandTf, obj.lHandTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rWpTf, obj.rWpTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.lWpTf, obj.lWpTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.fChestTf, obj.fChestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.bChestTf, obj.bChestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.lChestTf, obj.lChestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rChestTf, obj.rChestTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.lHipsTf, obj.lHipsTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rHipsTf, obj.rHipsTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.fHipsTf, obj.fHipsTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.bHipsTf, obj.bHipsTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.guard0Tf, obj.guard0Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.guard1Tf, obj.guard1Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rootPtYTf, obj.rootPtYTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rootLeft0Tf, obj.rootLeft0Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rootRight0Tf, obj.rootRight0Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rootLeft1Tf, obj.rootLeft1Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rootRight1Tf, obj.rootRight1Tf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.lToesTf, obj.lToesTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::UnityEngine.Transform>(this.rToesTf, obj.rToesTf)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Generic.IDictionary<global::Pumpkin.CheckTyp, global::Pumpkin.SegmentCollider>>(this.segmentCollidersByType, obj.segmentCollidersByType)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Generic.IDictionary<string, global::UnityEngine.Transform>>(this.otherTfsByName, obj.otherTfsByName);
    }

    /// <summary>
    /// This returns false for null and for other types; otherwise it defers to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      return obj is global::Pumpkin.BodyTfs bodyTfs && this.Equals(bodyTfs);
    }
  }
}
