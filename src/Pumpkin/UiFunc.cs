/*
 * Holds a set of replaceable UI hooks for battle, pause, restart, game over, menus and combo
 * events, plus shared text and lookup data. UiFunc's public properties read and write the static
 * fields in UiCallbacks, so both names share one value per hook. UiCallbacks' static constructor
 * installs a default for every hook: the unit-returning ones do nothing, and the panel check
 * returns false. Other code can assign a real function at any time, and later reads see it. Two
 * small function objects take a fixed alpha and write it into the color of a UI Text or Image.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Bootstrap;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Pumpkin;
using UnityEngine.UI;

namespace Pumpkin {
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class UiFunc {
    /// <summary>
    /// Any read or write here touches UiCallbacks, so UiCallbacks' static constructor runs first. A
    /// read before any assignment therefore returns the do-nothing OptionInBtlHandler, not null. An
    /// assignment replaces the one shared value for all callers, and the last write wins. The other
    /// hook properties below follow the same pattern.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, Unit> RunOptionInBtl {
      get { return UiCallbacks.RunOptionInBtl; }
      set { UiCallbacks.RunOptionInBtl = value; }
    }
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, Unit> Abandon {
      get { return UiCallbacks.Abandon; }
      set { UiCallbacks.Abandon = value; }
    }
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, Unit> GameOver {
      get { return UiCallbacks.GameOver; }
      set { UiCallbacks.GameOver = value; }
    }
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, Unit> PauseScene {
      get { return UiCallbacks.PauseScene; }
      set { UiCallbacks.PauseScene = value; }
    }
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, Unit> RestartScene {
      get { return UiCallbacks.RestartScene; }
      set { UiCallbacks.RestartScene = value; }
    }
    /// <summary>
    /// This is the only hook that returns a value. Until a real check is assigned, callers get
    /// false from OtherPannelCheck.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, bool> HasOtherPannel {
      get { return UiCallbacks.HasOtherPannel; }
      set { UiCallbacks.HasOtherPannel = value; }
    }
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, Unit> AllUiRun {
      get { return UiCallbacks.AllUiRun; }
      set { UiCallbacks.AllUiRun = value; }
    }
    /// <summary>
    /// This hook takes a bool argument. The default MainMenuHandler ignores it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<bool, Unit> RunMainMenu {
      get { return UiCallbacks.RunMainMenu; }
      set { UiCallbacks.RunMainMenu = value; }
    }
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, Unit> RunTitleUi {
      get { return UiCallbacks.RunTitleUi; }
      set { UiCallbacks.RunTitleUi = value; }
    }
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, Unit> ComboAdd {
      get { return UiCallbacks.ComboAdd; }
      set { UiCallbacks.ComboAdd = value; }
    }
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, Unit> EndBtl {
      get { return UiCallbacks.EndBtl; }
      set { UiCallbacks.EndBtl = value; }
    }
    /// <summary>
    /// Each handler class below is the default for the hook of matching name. Returning null is how
    /// F# represents its unit value, so invoking a default has no effect.
    /// </summary>
    [Serializable]
    internal sealed class OptionInBtlHandler : FSharpFunc<Unit, Unit> {
      [DebuggerNonUserCode]
      internal OptionInBtlHandler() 
      {
      }
      public override Unit Invoke(Unit unitVar0) {
        return null;
      }
    }
    [Serializable]
    internal sealed class AbandonHandler : FSharpFunc<Unit, Unit> {
      [DebuggerNonUserCode]
      internal AbandonHandler() 
      {
      }
      public override Unit Invoke(Unit unitVar0) {
        return null;
      }
    }
    [Serializable]
    internal sealed class GameOverHandler : FSharpFunc<Unit, Unit> {
      [DebuggerNonUserCode]
      internal GameOverHandler() 
      {
      }
      public override Unit Invoke(Unit unitVar0) {
        return null;
      }
    }
    [Serializable]
    internal sealed class PauseSceneHandler : FSharpFunc<Unit, Unit> {
      [DebuggerNonUserCode]
      internal PauseSceneHandler() 
      {
      }
      public override Unit Invoke(Unit unitVar0) {
        return null;
      }
    }
    [Serializable]
    internal sealed class RestartSceneHandler : FSharpFunc<Unit, Unit> {
      [DebuggerNonUserCode]
      internal RestartSceneHandler() 
      {
      }
      public override Unit Invoke(Unit unitVar0) {
        return null;
      }
    }
    [Serializable]
    internal sealed class OtherPannelCheck : FSharpFunc<Unit, bool> {
      [DebuggerNonUserCode]
      internal OtherPannelCheck() 
      {
      }
      /// <summary>
      /// The default answer is false for every call.
      /// </summary>
      public override bool Invoke(Unit unitVar0) {
        return false;
      }
    }
    [Serializable]
    internal sealed class AllUiRunHandler : FSharpFunc<Unit, Unit> {
      [DebuggerNonUserCode]
      internal AllUiRunHandler() 
      {
      }
      public override Unit Invoke(Unit unitVar0) {
        return null;
      }
    }
    [Serializable]
    internal sealed class MainMenuHandler : FSharpFunc<bool, Unit> {
      [DebuggerNonUserCode]
      internal MainMenuHandler() 
      {
      }
      /// <summary>
      /// The flag x is ignored, so either value gives the same empty result.
      /// </summary>
      public override Unit Invoke(bool x) {
        return null;
      }
    }
    [Serializable]
    internal sealed class TitleUiHandler : FSharpFunc<Unit, Unit> {
      [DebuggerNonUserCode]
      internal TitleUiHandler() 
      {
      }
      public override Unit Invoke(Unit unitVar0) {
        return null;
      }
    }
    [Serializable]
    internal sealed class ComboAddHandler : FSharpFunc<Unit, Unit> {
      [DebuggerNonUserCode]
      internal ComboAddHandler() 
      {
      }
      public override Unit Invoke(Unit unitVar0) {
        return null;
      }
    }
    [Serializable]
    internal sealed class EndBtlHandler : FSharpFunc<Unit, Unit> {
      [DebuggerNonUserCode]
      internal EndBtlHandler() 
      {
      }
      public override Unit Invoke(Unit unitVar0) {
        return null;
      }
    }
  }
}

namespace Bootstrap {
  /// <summary>
  /// This class holds the backing fields for the UiFunc properties and the shared text and lookup
  /// data. Its fields are filled once, in the static constructor.
  /// </summary>
  internal static class UiCallbacks {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> RunOptionInBtl;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> Abandon;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> GameOver;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> PauseScene;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> RestartScene;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, bool> HasOtherPannel;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> AllUiRun;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<bool, Unit> RunMainMenu;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> RunTitleUi;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> ComboAdd;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> EndBtl;
    /// <summary>
    /// Dicts starts as an empty array, not null. Code that loops over it or reads Length before
    /// real data is assigned sees zero entries.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static IDictionary<string, Tuple<string, string>[]>[] Dicts;
    /// <summary>
    /// TextLookup, CsvRows and TokenList are set to null in the static constructor. Readers must
    /// handle null until something assigns them.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static IDictionary<string, string[]> TextLookup;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static string[][] CsvRows;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static string[] TokenList;
    /// <summary>
    /// These two fields are readonly, so they are bound once in the static constructor and cannot
    /// be replaced afterwards, unlike the hook fields.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FSharpFunc<string[], string> ArrayToString;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FSharpFunc<Element, string> ElementToString;
    /// <summary>
    /// Revision is not assigned in the static constructor, so it starts at the int default of 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Revision;
    /// <summary>
    /// The static constructor runs once, before the first access to any member. It installs a
    /// default for each hook so that no hook field is null when first read through UiFunc.
    /// </summary>
    static UiCallbacks() 
    {
      UiCallbacks.RunOptionInBtl = new UiFunc.OptionInBtlHandler();
      UiCallbacks.Abandon = new UiFunc.AbandonHandler();
      UiCallbacks.GameOver = new UiFunc.GameOverHandler();
      UiCallbacks.PauseScene = new UiFunc.PauseSceneHandler();
      UiCallbacks.RestartScene = new UiFunc.RestartSceneHandler();
      UiCallbacks.HasOtherPannel = new UiFunc.OtherPannelCheck();
      UiCallbacks.AllUiRun = new UiFunc.AllUiRunHandler();
      UiCallbacks.RunMainMenu = new UiFunc.MainMenuHandler();
      UiCallbacks.RunTitleUi = new UiFunc.TitleUiHandler();
      UiCallbacks.ComboAdd = new UiFunc.ComboAddHandler();
      UiCallbacks.EndBtl = new UiFunc.EndBtlHandler();
      // An empty array is used here so that Dicts is never null at start.
      UiCallbacks.Dicts = ArrayModule.Empty<IDictionary<string, Tuple<string, string>[]>>();
      UiCallbacks.TextLookup = null;
      UiCallbacks.CsvRows = null;
      UiCallbacks.TokenList = null;
      {
        FSharpOption<UnityEngine.Color> color = null;
        // Lang.texts is captured as a function object at this moment. Later calls go through this
        // stored reference.
        FSharpFunc<string[], string> arrayToString = Lang.texts;
        UiCallbacks.ArrayToString = arrayToString;
        {
          // Lang.elementEffect is captured the same way for turning an Element into a string.
          FSharpFunc<Element, string> elementToString = Lang.elementEffect;
          UiCallbacks.ElementToString = elementToString;
        }
      }
    }
    /// <summary>
    /// TextAlphaSetter captures an alpha value when it is built and applies it to any Text passed
    /// in. Invoke reads the current color, passes the alpha and color to Utils.alpha, and writes
    /// the result back. The write-back matters because Color is a struct, so the result only takes
    /// effect once it is assigned to x.color.
    /// </summary>
    [Serializable]
    internal sealed class TextAlphaSetter : FSharpFunc<Text, Unit> {
      /// <summary>
      /// Alpha is a public mutable field. Changing it after construction affects every later Invoke
      /// on the same instance.
      /// </summary>
      public float Alpha;
      [DebuggerNonUserCode]
      internal TextAlphaSetter(float alpha) 
      {
        this.Alpha = alpha;
      }
      public override Unit Invoke(Text x) {
        x.color = Utils.alpha(Alpha, x.color);
        return null;
      }
    }
    /// <summary>
    /// ImageAlphaSetter follows the same steps as TextAlphaSetter, but for an Image's color.
    /// </summary>
    [Serializable]
    internal sealed class ImageAlphaSetter : FSharpFunc<Image, Unit> {
      public float Alpha;
      [DebuggerNonUserCode]
      internal ImageAlphaSetter(float alpha) 
      {
        this.Alpha = alpha;
      }
      public override Unit Invoke(Image x) {
        // The new color is assigned back to x.color in one step.
        x.color = Utils.alpha(Alpha, x.color);
        return null;
      }
    }
  }
}
