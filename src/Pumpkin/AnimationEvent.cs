/*
 * Defines a closed two-case union value: MoveFix carries three floats, and CheckAll carries two
 * floats and a CheckTyp. It also supplies the structural equality, ordering, hashing and printing
 * that the F# runtime expects of such a type. Outside callers create values only through
 * NewMoveFix and NewCheckAll, because the base and case constructors are internal, and every field
 * is readonly, so an instance never changes once created. Each comparison and equality method
 * first derives a tag (1 for CheckAll, 0 for anything else), settles differing tags at once, and
 * only then walks the matching case's fields from first to last. The nested debug-view classes
 * give the debugger Item properties while the raw fields stay hidden.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Reflection;
using Operators = Microsoft.FSharp.Core.Operators;
using PrintfModule = Microsoft.FSharp.Core.PrintfModule;

namespace Pumpkin
{
  /// <summary>アニメーションイベントの退避用</summary>
  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class AnimationEvent : IEquatable<AnimationEvent>, IStructuralEquatable, IComparable<AnimationEvent>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Internal so that no type outside this assembly can derive from the union. Every tag test
    /// below treats any instance that is not a CheckAll as a MoveFix and casts it to that type, so
    /// only the two nested cases may exist.
    /// </summary>
    internal AnimationEvent()
    {
    }
    /// <summary>
    /// Factory for case 0. The CompilationMapping index ties this method to the first union case,
    /// the same number that Tag reports for MoveFix.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Pumpkin.AnimationEvent NewMoveFix(float item1,float item2,float item3)
    {
      return new Pumpkin.AnimationEvent.MoveFix(item1,item2,item3);
    }
    public bool IsMoveFix
    {
      get
      {
        return this is Pumpkin.AnimationEvent.MoveFix;
      }
    }
    /// <summary>
    /// Factory for case 1, matching the value 1 that Tag reports for CheckAll.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Pumpkin.AnimationEvent NewCheckAll(float item1,float item2,Pumpkin.CheckTyp item3)
    {
      return new Pumpkin.AnimationEvent.CheckAll(item1,item2,item3);
    }
    public bool IsCheckAll
    {
      get
      {
        return this is Pumpkin.AnimationEvent.CheckAll;
      }
    }
    /// <summary>
    /// Derived by a type test rather than stored: a CheckAll gives 1 and every other instance gives
    /// 0, in line with the case indexes on the two factories.
    /// </summary>
    public int Tag
    {
      get
      {
        return this is Pumpkin.AnimationEvent.CheckAll ? 1 : 0;
      }
    }
    [CompilerGenerated]
    internal object __DebugDisplay()
    {
      // Text for the DebuggerDisplay attribute, produced through F# printf with the %+0.8A
      // structured format.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AnimationEvent,string>>(new PrintfFormat<FSharpFunc<AnimationEvent,string>,Unit,string,string,string>("%+0.8A")).Invoke(this);
    }
    public override string ToString()
    {
      // Formats through F# printf with the %+A structured format, so the output shows the case and
      // its field values.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AnimationEvent,string>>(new PrintfFormat<FSharpFunc<AnimationEvent,string>,Unit,string,string,Pumpkin.AnimationEvent>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders first by case and then field by field. A null argument sorts before any instance, so
    /// this method returns 1 against null.
    /// </summary>
    public int CompareTo(Pumpkin.AnimationEvent obj)
    {
      if (this == null)
      {
        if (obj == null)
        {
          return 0;
        }
        else
        {
          return -1;
        }
      }
      else
      {
        if (obj == null)
        {
          return 1;
        }
        else
        {
          {
            // Both tags come from type tests, so a MoveFix yields 0 and a CheckAll yields 1.
            int thisTag = this is Pumpkin.AnimationEvent.CheckAll ? 1 : 0;
            int otherTag = obj is Pumpkin.AnimationEvent.CheckAll ? 1 : 0;
            // A nonzero tag difference decides at once. MoveFix against CheckAll gives 0 - 1 = -1,
            // so every MoveFix sorts before every CheckAll, and the reverse pairing gives 1.
            switch (thisTag - otherTag)
            {
              case 0:
              {
                // Tags match here, so the other value can be cast to the same case. item1 decides
                // first, item2 is checked only on a tie, and item3 only when both earlier fields
                // tie. For example, MoveFix(1,2,9) against MoveFix(1,5,0) ties on item1 and
                // returns -1 from item2 without looking at item3.
                if (this is Pumpkin.AnimationEvent.MoveFix)
                {
                  Pumpkin.AnimationEvent.MoveFix thisCase = (Pumpkin.AnimationEvent.MoveFix) this;
                  Pumpkin.AnimationEvent.MoveFix otherCase = (Pumpkin.AnimationEvent.MoveFix) obj;
                  int result1;
                  IComparer comparer1 = LanguagePrimitives.GenericComparer;
                  float thisItem1 = thisCase.item1;
                  float otherItem1 = otherCase.item1;
                  // The three operator tests settle every ordinary pair of floats. All three are
                  // false only when a NaN is involved, and only then is the generic comparer asked
                  // for the result.
                  result1 = thisItem1 < otherItem1 ? -1 : (thisItem1 > otherItem1 ? 1 : (thisItem1 == otherItem1 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer1,thisItem1,otherItem1)));
                  if (result1 < 0)
                  {
                    return result1;
                  }
                  else
                  if (result1 > 0)
                  {
                    return result1;
                  }
                  else
                  {
                    int result2;
                    IComparer comparer2 = LanguagePrimitives.GenericComparer;
                    float thisItem2 = thisCase.item2;
                    float otherItem2 = otherCase.item2;
                    result2 = thisItem2 < otherItem2 ? -1 : (thisItem2 > otherItem2 ? 1 : (thisItem2 == otherItem2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer2,thisItem2,otherItem2)));
                    if (result2 < 0)
                    {
                      return result2;
                    }
                    else
                    if (result2 > 0)
                    {
                      return result2;
                    }
                    else
                    {
                      IComparer comparer3 = LanguagePrimitives.GenericComparer;
                      float thisItem3 = thisCase.item3;
                      float otherItem3 = otherCase.item3;
                      return thisItem3 < otherItem3 ? -1 : (thisItem3 > otherItem3 ? 1 : (thisItem3 == otherItem3 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer3,thisItem3,otherItem3)));
                    }
                  }
                }
                else
                {
                  // The same lexicographic chain for CheckAll, except that the last step compares
                  // the CheckTyp field.
                  Pumpkin.AnimationEvent.CheckAll thisCase = (Pumpkin.AnimationEvent.CheckAll) this;
                  Pumpkin.AnimationEvent.CheckAll otherCase = (Pumpkin.AnimationEvent.CheckAll) obj;
                  int result1;
                  IComparer comparer1 = LanguagePrimitives.GenericComparer;
                  float thisItem1 = thisCase.item1;
                  float otherItem1 = otherCase.item1;
                  result1 = thisItem1 < otherItem1 ? -1 : (thisItem1 > otherItem1 ? 1 : (thisItem1 == otherItem1 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer1,thisItem1,otherItem1)));
                  if (result1 < 0)
                  {
                    return result1;
                  }
                  else
                  if (result1 > 0)
                  {
                    return result1;
                  }
                  else
                  {
                    int result2;
                    IComparer comparer2 = LanguagePrimitives.GenericComparer;
                    float thisItem2 = thisCase.item2;
                    float otherItem2 = otherCase.item2;
                    result2 = thisItem2 < otherItem2 ? -1 : (thisItem2 > otherItem2 ? 1 : (thisItem2 == otherItem2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer2,thisItem2,otherItem2)));
                    if (result2 < 0)
                    {
                      return result2;
                    }
                    else
                    if (result2 > 0)
                    {
                      return result2;
                    }
                    else
                    {
                      Pumpkin.CheckTyp thisItem3 = thisCase.item3;
                      Pumpkin.CheckTyp otherItem3 = otherCase.item3;
                      // The CheckTyp values are ordered with their own < and > operators, giving
                      // -1, 1 or 0 without consulting any comparer.
                      return thisItem3 < otherItem3 ? -1 : thisItem3 > otherItem3? 1 : 0;
                    }
                  }
                }
              }
              // Reached only when the tags differ, so the result is -1 or 1, with MoveFix before
              // CheckAll.
              default: return thisTag - otherTag;
            }
          }
        }
      }
    }
    /// <summary>
    /// Casts before delegating, so an argument of any other type raises InvalidCastException. A
    /// null argument passes the cast and compares as null, giving 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((Pumpkin.AnimationEvent) obj);
    }
    /// <summary>
    /// Same ordering as CompareTo(AnimationEvent), except that the supplied comparer, not the
    /// generic one, resolves the cases involving NaN. A non-AnimationEvent argument raises
    /// InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj,IComparer comp)
    {
      Pumpkin.AnimationEvent other = (Pumpkin.AnimationEvent) obj;
      if (this == null)
      {
        if ((Pumpkin.AnimationEvent) obj == null)
        {
          return 0;
        }
        else
        {
          return -1;
        }
      }
      else
      {
        if ((Pumpkin.AnimationEvent) obj == null)
        {
          return 1;
        }
        else
        {
          {
            // The tag is taken from the cast value other, which is the same reference as obj.
            int thisTag = this is Pumpkin.AnimationEvent.CheckAll ? 1 : 0;
            int otherTag = other is Pumpkin.AnimationEvent.CheckAll ? 1 : 0;
            switch (thisTag - otherTag)
            {
              case 0:
              {
                if (this is Pumpkin.AnimationEvent.MoveFix)
                {
                  Pumpkin.AnimationEvent.MoveFix thisCase = (Pumpkin.AnimationEvent.MoveFix) this;
                  Pumpkin.AnimationEvent.MoveFix otherCase = (Pumpkin.AnimationEvent.MoveFix) other;
                  int result1;
                  IComparer comparer1 = comp;
                  float thisItem1 = thisCase.item1;
                  float otherItem1 = otherCase.item1;
                  // As in the other overload, the comparer is reached only when the operator tests
                  // all fail, that is, when a NaN is present.
                  result1 = thisItem1 < otherItem1 ? -1 : (thisItem1 > otherItem1 ? 1 : (thisItem1 == otherItem1 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer1,thisItem1,otherItem1)));
                  if (result1 < 0)
                  {
                    return result1;
                  }
                  else
                  if (result1 > 0)
                  {
                    return result1;
                  }
                  else
                  {
                    int result2;
                    IComparer comparer2 = comp;
                    float thisItem2 = thisCase.item2;
                    float otherItem2 = otherCase.item2;
                    result2 = thisItem2 < otherItem2 ? -1 : (thisItem2 > otherItem2 ? 1 : (thisItem2 == otherItem2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer2,thisItem2,otherItem2)));
                    if (result2 < 0)
                    {
                      return result2;
                    }
                    else
                    if (result2 > 0)
                    {
                      return result2;
                    }
                    else
                    {
                      IComparer comparer3 = comp;
                      float thisItem3 = thisCase.item3;
                      float otherItem3 = otherCase.item3;
                      return thisItem3 < otherItem3 ? -1 : (thisItem3 > otherItem3 ? 1 : (thisItem3 == otherItem3 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer3,thisItem3,otherItem3)));
                    }
                  }
                }
                else
                {
                  Pumpkin.AnimationEvent.CheckAll thisCase = (Pumpkin.AnimationEvent.CheckAll) this;
                  Pumpkin.AnimationEvent.CheckAll otherCase = (Pumpkin.AnimationEvent.CheckAll) other;
                  int result1;
                  IComparer comparer1 = comp;
                  float thisItem1 = thisCase.item1;
                  float otherItem1 = otherCase.item1;
                  result1 = thisItem1 < otherItem1 ? -1 : (thisItem1 > otherItem1 ? 1 : (thisItem1 == otherItem1 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer1,thisItem1,otherItem1)));
                  if (result1 < 0)
                  {
                    return result1;
                  }
                  else
                  if (result1 > 0)
                  {
                    return result1;
                  }
                  else
                  {
                    int result2;
                    IComparer comparer2 = comp;
                    float thisItem2 = thisCase.item2;
                    float otherItem2 = otherCase.item2;
                    result2 = thisItem2 < otherItem2 ? -1 : (thisItem2 > otherItem2 ? 1 : (thisItem2 == otherItem2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer2,thisItem2,otherItem2)));
                    if (result2 < 0)
                    {
                      return result2;
                    }
                    else
                    if (result2 > 0)
                    {
                      return result2;
                    }
                    else
                    {
                      Pumpkin.CheckTyp thisItem3 = thisCase.item3;
                      Pumpkin.CheckTyp otherItem3 = otherCase.item3;
                      return thisItem3 < otherItem3 ? -1 : thisItem3 > otherItem3? 1 : 0;
                    }
                  }
                }
              }
              default: return thisTag - otherTag;
            }
          }
        }
      }
    }
    /// <summary>
    /// Seeds the hash with the case tag, then folds the fields in reverse order, item3 first and
    /// item1 last. Each step adds the field's hash and a shifted mix of the running value to a
    /// fixed constant. Because of the tag seed, a MoveFix and a CheckAll holding the same numbers
    /// start from different values, and because of the fold order, swapping two field values
    /// normally changes the result.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this == null)
      {
        return 0;
      }
      else
      {
        int hash = 0;
        if (this is Pumpkin.AnimationEvent.MoveFix)
        {
          Pumpkin.AnimationEvent.MoveFix moveFix = (Pumpkin.AnimationEvent.MoveFix) this;
          hash = 0;
          // Each step mixes the previous value by adding (hash << 6) and (hash >> 2) to it, so
          // earlier fields keep influencing later steps.
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp,moveFix.item3) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp,moveFix.item2) + ((hash << 6) + (hash >> 2)));
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp,moveFix.item1) + ((hash << 6) + (hash >> 2)));
        }
        else
        {
          Pumpkin.AnimationEvent.CheckAll checkAll = (Pumpkin.AnimationEvent.CheckAll) this;
          hash = 1;
          // The CheckTyp field contributes its integer value directly, without going through the
          // comparer.
          hash = -1640531527 + ((int) checkAll.item3 + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp,checkAll.item2) + ((hash << 6) + (hash >> 2)));
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp,checkAll.item1) + ((hash << 6) + (hash >> 2)));
        }
      }
    }
    /// <summary>
    /// Hashes with the F# generic equality comparer, the same path that
    /// GetHashCode(IEqualityComparer) takes for the float fields.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Compares by case and then by each field with ==. A field holding NaN therefore makes two
    /// values unequal even when both sides hold NaN, which is where this differs from
    /// Equals(AnimationEvent) below. A null or a value of another type gives false.
    /// </summary>
    public bool Equals(object obj,IEqualityComparer comp)
    {
      if (this == null)
      {
        return obj == null;
      }
      else
      {
        Pumpkin.AnimationEvent other = obj as Pumpkin.AnimationEvent;
        if (other == null)
        {
          return false;
        }
        else
        {
          // Tags are derived as elsewhere, and any difference between them means different cases
          // and therefore false.
          int thisTag = this is Pumpkin.AnimationEvent.CheckAll ? 1 : 0;
          int otherTag = other is Pumpkin.AnimationEvent.CheckAll ? 1 : 0;
          switch (thisTag - otherTag)
          {
            case 0:
            {
              if (this is Pumpkin.AnimationEvent.MoveFix)
              {
                Pumpkin.AnimationEvent.MoveFix thisCase = (Pumpkin.AnimationEvent.MoveFix) this;
                Pumpkin.AnimationEvent.MoveFix otherCase = (Pumpkin.AnimationEvent.MoveFix) other;
                return thisCase.item1 == otherCase.item1 && (thisCase.item2 == otherCase.item2 && thisCase.item3 == otherCase.item3);
              }
              else
              {
                Pumpkin.AnimationEvent.CheckAll thisCase = (Pumpkin.AnimationEvent.CheckAll) this;
                Pumpkin.AnimationEvent.CheckAll otherCase = (Pumpkin.AnimationEvent.CheckAll) other;
                return thisCase.item1 == otherCase.item1 && (thisCase.item2 == otherCase.item2 && thisCase.item3 == otherCase.item3);
              }
            }
            default: return false;
          }
        }
      }
    }
    /// <summary>
    /// Builds a string array from the union case descriptions that FSharpType.GetUnionCases returns
    /// for this type, passing them through Utils.op_BarGreaterGreater with a UnionCaseNameSelector.
    /// The reflection call runs again on every read, and nothing is cached.
    /// </summary>
    public static string[] Names
    {
      get
      {
        return Utils.op_BarGreaterGreater<UnionCaseInfo,string>(FSharpType.GetUnionCases(typeof (Pumpkin.AnimationEvent), (FSharpOption<BindingFlags>) null), new Bootstrap.SkillDelegates.UnionCaseNameSelector());
      }
    }
    /// <summary>
    /// Field-by-field equality that, unlike Equals(object, IEqualityComparer), counts two NaN
    /// floats as equal. Since x != x is true only for NaN, each clause holds when both sides are
    /// NaN or when they compare equal. MoveFix(NaN,0,0) therefore equals another MoveFix(NaN,0,0)
    /// here.
    /// </summary>
    public bool Equals(Pumpkin.AnimationEvent obj)
    {
      if (this == null)
      {
        return obj == null;
      }
      else
      {
        if (obj == null)
        {
          return false;
        }
        else
        {
          {
            // Differing tags fall to the default branch and give false before any cast is
            // attempted, so the casts below always match.
            int thisTag = this is Pumpkin.AnimationEvent.CheckAll ? 1 : 0;
            int otherTag = obj is Pumpkin.AnimationEvent.CheckAll ? 1 : 0;
            switch (thisTag - otherTag)
            {
              case 0:
              {
                if (this is Pumpkin.AnimationEvent.MoveFix)
                {
                  Pumpkin.AnimationEvent.MoveFix thisCase = (Pumpkin.AnimationEvent.MoveFix) this;
                  Pumpkin.AnimationEvent.MoveFix otherCase = (Pumpkin.AnimationEvent.MoveFix) obj;
                  return ((thisCase.item1 != thisCase.item1 && otherCase.item1 != otherCase.item1) || thisCase.item1 == otherCase.item1)
                    && ((thisCase.item2 != thisCase.item2 && otherCase.item2 != otherCase.item2) || thisCase.item2 == otherCase.item2)
                    && ((thisCase.item3 != thisCase.item3 && otherCase.item3 != otherCase.item3) || thisCase.item3 == otherCase.item3);
                }
                else
                {
                  Pumpkin.AnimationEvent.CheckAll thisCase = (Pumpkin.AnimationEvent.CheckAll) this;
                  Pumpkin.AnimationEvent.CheckAll otherCase = (Pumpkin.AnimationEvent.CheckAll) obj;
                  // The CheckTyp field has no NaN case, so a plain == decides it.
                  return ((thisCase.item1 != thisCase.item1 && otherCase.item1 != otherCase.item1) || thisCase.item1 == otherCase.item1)
                    && ((thisCase.item2 != thisCase.item2 && otherCase.item2 != otherCase.item2) || thisCase.item2 == otherCase.item2)
                    && thisCase.item3 == otherCase.item3;
                }
              }
              default: return false;
            }
          }
        }
      }
    }
    /// <summary>
    /// A null or a value of any other type gives false. Everything else goes to the NaN-tolerant
    /// Equals(AnimationEvent).
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      Pumpkin.AnimationEvent other = obj as Pumpkin.AnimationEvent;
      return other != null && this.Equals(other);
    }
    /// <summary>アニメーションイベントの退避用</summary>
    [Serializable]
    [DebuggerTypeProxy(typeof (AnimationEvent.MoveFixDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MoveFix : AnimationEvent
    {
      /// <summary>
      /// Payload of case 0: three readonly floats, read outside through Item1 to Item3. The fields
      /// themselves are hidden from the debugger, which shows them through MoveFixDebugView
      /// instead.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly float item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly float item2;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly float item3;
      /// <summary>
      /// The pair (0, 0) in CompilationMapping marks this property as field 0 of case 0, and Item2
      /// and Item3 follow with field indexes 1 and 2.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public float Item1
      {
        get
        {
          return this.item1;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
      public float Item2
      {
        get
        {
          return this.item2;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
      public float Item3
      {
        get
        {
          return this.item3;
        }
      }
      /// <summary>
      /// Internal, so outside callers go through NewMoveFix. Each field is assigned once here and
      /// is readonly from then on.
      /// </summary>
      internal MoveFix(float item1, float item2, float item3)
      {
        this.item1 = item1;
        this.item2 = item2;
        this.item3 = item3;
      }
    }
    /// <summary>アニメーションイベントの退避用</summary>
    [Serializable]
    [DebuggerTypeProxy(typeof (AnimationEvent.CheckAllDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CheckAll : AnimationEvent
    {
      /// <summary>
      /// Payload of case 1: two readonly floats and a CheckTyp, hidden from the debugger in favour
      /// of CheckAllDebugView.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly float item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly float item2;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CheckTyp item3;
      /// <summary>
      /// The pair (1, 0) marks this property as field 0 of case 1, the case index that Tag reports
      /// for CheckAll.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public float Item1
      {
        get
        {
          return this.item1;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      public float Item2
      {
        get
        {
          return this.item2;
        }
      }
      /// <summary>
      /// Exposes the CheckTyp field. This is the value that ordering compares with &lt; and &gt;,
      /// and that hashing adds as an integer.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
      public CheckTyp Item3
      {
        get
        {
          return this.item3;
        }
      }
      /// <summary>
      /// Internal, so outside callers go through NewCheckAll, and the values never change after
      /// this constructor runs.
      /// </summary>
      internal CheckAll(float item1, float item2, CheckTyp item3)
      {
        this.item1 = item1;
        this.item2 = item2;
        this.item3 = item3;
      }
    }
    /// <summary>
    /// Debugger proxy named by the DebuggerTypeProxy attribute on MoveFix. It reads the internal
    /// fields of the wrapped case, so the debugger lists Item1 to Item3 instead of the hidden
    /// fields.
    /// </summary>
    [CompilerGenerated]
    internal class MoveFixDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal AnimationEvent.MoveFix _obj;
      /// <summary>
      /// Keeps a reference to the inspected case, and the properties read its fields on every
      /// access.
      /// </summary>
      public MoveFixDebugView(AnimationEvent.MoveFix obj)
      {
        this._obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public float Item1
      {
        get
        {
          return this._obj.item1;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
      public float Item2
      {
        get
        {
          return this._obj.item2;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
      public float Item3
      {
        get
        {
          return this._obj.item3;
        }
      }
    }
    /// <summary>
    /// Debugger proxy for CheckAll, built the same way as MoveFixDebugView but with the CheckTyp
    /// field as its third item.
    /// </summary>
    [CompilerGenerated]
    internal class CheckAllDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal AnimationEvent.CheckAll _obj;
      public CheckAllDebugView(AnimationEvent.CheckAll obj)
      {
        this._obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public float Item1
      {
        get
        {
          return this._obj.item1;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      public float Item2
      {
        get
        {
          return this._obj.item2;
        }
      }
      /// <summary>
      /// Reads the CheckTyp field of the wrapped CheckAll for display in the debugger.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
      public CheckTyp Item3
      {
        get
        {
          return this._obj.item3;
        }
      }
    }
  }
}
