/*
 * Keeps a panel's input handlers in slots on UiRegistry and lets callers replace or stop them.
 * Each setter clears the flag on the task in a slot, then stores a new task built by
 * InputAuthMod.task(100, ...). The new task wraps a small FSharpFunc that checks a button
 * condition and, only when it holds, runs the caller's callback. The properties forward every read
 * and write to UiRegistry, so this state is shared with any other code using that registry.
 */
using Microsoft.FSharp.Core;
using Bootstrap;

namespace Pumpkin {
[CompilationMapping(SourceConstructFlags.Module)]
public static class UiInputMod
{
  /// <summary>
  /// MainUpd2 has no setter method here; in this file only stopAll touches it, clearing its flag.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  public static Task MainUpd2 {
    get {
      return UiRegistry.MainUpd2;
    }
    set {
      UiRegistry.MainUpd2 = value;
    }
  }
  [CompilationMapping(SourceConstructFlags.Value)]
  public static Task MainUpd {
    get {
      return UiRegistry.MainUpd;
    }
    set {
      UiRegistry.MainUpd = value;
    }
  }
  [CompilationMapping(SourceConstructFlags.Value)]
  public static Task OnBtnA {
    get {
      return UiRegistry.OnBtnA;
    }
    set {
      UiRegistry.OnBtnA = value;
    }
  }
  [CompilationMapping(SourceConstructFlags.Value)]
  public static Task OnPressA {
    get {
      return UiRegistry.OnPressA;
    }
    set {
      UiRegistry.OnPressA = value;
    }
  }
  [CompilationMapping(SourceConstructFlags.Value)]
  public static Task OnButtonXTask {
    get {
      return UiRegistry.OnButtonXTask;
    }
    set {
      UiRegistry.OnButtonXTask = value;
    }
  }
  /// <summary>
  /// Read-only here; the two A-press actions use it as a gate.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  public static UnScaledColdTime ColdTime {
    get {
      return UiRegistry.ColdTime;
    }
  }

  /// <summary>
  /// The panel's per-frame update, replacing the previous one.
  /// </summary>
  public static void setMainUpd(FSharpFunc<Unit, Unit> f) {
    // The order matters: the flag is cleared on the old task before the property is reassigned.
    // Reversing the two lines would clear the flag on the new task instead.
    MainUpd.flag = false;
    MainUpd = InputAuthMod.task(100, f);
  }

  /// <summary>
  /// Stops the A, long A and X handlers; the main update goes on.
  /// </summary>
  public static void stopAX() {
    OnBtnA.flag = false;
    OnPressA.flag = false;
    OnButtonXTask.flag = false;
  }

  /// <summary>
  /// Only clears flags on all five slots and replaces nothing, so the properties keep the stopped
  /// tasks until a setter installs new ones.
  /// </summary>
  public static void stopAll() {
    stopAX();
    MainUpd.flag = false;
    MainUpd2.flag = false;
  }

  /// <summary>
  /// Same two-step pattern as setMainUpd: clear the old A handler, then install a task that runs f
  /// on an A button-down.
  /// </summary>
  public static void setOnBtnA(FSharpFunc<Unit, Unit> f) {
    OnBtnA.flag = false;
    OnBtnA = InputAuthMod.task(100, new ButtonADownAction(f));
  }

  /// <summary>
  /// sfx is stored in the action and passed as the second argument to InputResponse.btnDownCore on
  /// each check.
  /// </summary>
  public static void setOnBtnASfx(string sfx, FSharpFunc<Unit, Unit> f) {
    OnBtnA.flag = false;
    OnBtnA = InputAuthMod.task(100, new SfxButtonADownAction(sfx, f));
  }

  /// <summary>
  /// Differs from setOnBtnASfx only in that the second argument to btnDownCore is a fixed literal
  /// instead of a caller value.
  /// </summary>
  public static void setOnBtnAMute(FSharpFunc<Unit, Unit> f) {
    OnBtnA.flag = false;
    OnBtnA = InputAuthMod.task(100, new MuteButtonADownAction(f));
  }

  public static void setOnBtnXSfx(string sfx, FSharpFunc<Unit, Unit> f) {
    OnButtonXTask.flag = false;
    OnButtonXTask = InputAuthMod.task(100, new SfxButtonXDownAction(sfx, f));
  }

  /// <summary>
  /// setOnPressCore, setOnPressA and setOnPressALong all share the OnPressA slot, so calling any of
  /// them replaces a handler set by another.
  /// </summary>
  public static void setOnPressCore(FSharpFunc<Unit, Unit> f) {
    OnPressA.flag = false;
    OnPressA = InputAuthMod.task(100, new ButtonAPressAction(f));
  }

  public static void setOnPressA(FSharpFunc<Unit, Unit> f) {
    OnPressA.flag = false;
    OnPressA = InputAuthMod.task(100, new PressAWhileOverAction(f));
  }

  public static void setOnPressALong(FSharpFunc<Unit, Unit> f) {
    OnPressA.flag = false;
    OnPressA = InputAuthMod.task(100, new LongPressAWhileOverAction(f));
  }

  public static void setOnBtnX(FSharpFunc<Unit, Unit> f) {
    OnButtonXTask.flag = false;
    OnButtonXTask = InputAuthMod.task(100, new ButtonXDownAction(f));
  }

  /// <summary>
  /// The replacement handler takes no callback; each run calls btnDownCore with "error" and ignores
  /// the result.
  /// </summary>
  public static void onBtnXError() {
    OnButtonXTask.flag = false;
    OnButtonXTask = InputAuthMod.task(100, new ButtonXErrorAction());
  }

  public static void onBtnAError() {
    OnBtnA.flag = false;
    OnBtnA = InputAuthMod.task(100, new ButtonAErrorAction());
  }

  internal sealed class ButtonADownAction : FSharpFunc<Unit, Unit>
  {
    public FSharpFunc<Unit, Unit> Callback;

    internal ButtonADownAction(FSharpFunc<Unit, Unit> callback) {
      Callback = callback;
    }

    public override Unit Invoke(Unit unit) {
      // Unit is returned as null, both when the button is not down and as the callback's result.
      if (InputResponse.btnDown("a")) {
        return Callback.Invoke(null);
      }
      return null;
    }
  }

  internal sealed class SfxButtonADownAction : FSharpFunc<Unit, Unit>
  {
    /// <summary>
    /// Holds the sfx argument given to setOnBtnASfx.
    /// </summary>
    public string Suffix;
    public FSharpFunc<Unit, Unit> Callback;

    internal SfxButtonADownAction(string suffix, FSharpFunc<Unit, Unit> callback) {
      Suffix = suffix;
      Callback = callback;
    }

    public override Unit Invoke(Unit unit) {
      if (InputResponse.btnDownCore("a", Suffix)) {
        return Callback.Invoke(null);
      }
      return null;
    }
  }

  internal sealed class MuteButtonADownAction : FSharpFunc<Unit, Unit>
  {
    public FSharpFunc<Unit, Unit> Callback;

    internal MuteButtonADownAction(FSharpFunc<Unit, Unit> callback) {
      Callback = callback;
    }

    public override Unit Invoke(Unit unit) {
      if (InputResponse.btnDownCore("a", "")) {
        return Callback.Invoke(null);
      }
      return null;
    }
  }

  internal sealed class SfxButtonXDownAction : FSharpFunc<Unit, Unit>
  {
    public string Suffix;
    public FSharpFunc<Unit, Unit> Callback;

    internal SfxButtonXDownAction(string suffix, FSharpFunc<Unit, Unit> callback) {
      Suffix = suffix;
      Callback = callback;
    }

    public override Unit Invoke(Unit unit) {
      if (InputResponse.btnDownCore("x", Suffix)) {
        return Callback.Invoke(null);
      }
      return null;
    }
  }

  internal sealed class ButtonAPressAction : FSharpFunc<Unit, Unit>
  {
    public FSharpFunc<Unit, Unit> Callback;

    internal ButtonAPressAction(FSharpFunc<Unit, Unit> callback) {
      Callback = callback;
    }

    public override Unit Invoke(Unit unit) {
      if (InputResponse.btnA()) {
        return Callback.Invoke(null);
      }
      return null;
    }
  }

  internal sealed class PressAWhileOverAction : FSharpFunc<Unit, Unit>
  {
    public FSharpFunc<Unit, Unit> Callback;

    internal PressAWhileOverAction(FSharpFunc<Unit, Unit> callback) {
      Callback = callback;
    }

    public override Unit Invoke(Unit unit) {
      // && short-circuits, so BottomBtn.isPressA is not called while ColdTime.isOver is false.
      bool pressed = ColdTime.isOver && BottomBtn.isPressA();
      if (pressed) {
        return Callback.Invoke(null);
      }
      return null;
    }
  }

  internal sealed class LongPressAWhileOverAction : FSharpFunc<Unit, Unit>
  {
    public FSharpFunc<Unit, Unit> Callback;

    internal LongPressAWhileOverAction(FSharpFunc<Unit, Unit> callback) {
      Callback = callback;
    }

    public override Unit Invoke(Unit unit) {
      // Same gate as PressAWhileOverAction, but it checks the long press through
      // BottomBtn.isPressALong.
      bool pressed = ColdTime.isOver && BottomBtn.isPressALong();
      if (pressed) {
        return Callback.Invoke(null);
      }
      return null;
    }
  }

  internal sealed class ButtonXDownAction : FSharpFunc<Unit, Unit>
  {
    public FSharpFunc<Unit, Unit> Callback;

    internal ButtonXDownAction(FSharpFunc<Unit, Unit> callback) {
      Callback = callback;
    }

    public override Unit Invoke(Unit unit) {
      if (InputResponse.btnDown("x")) {
        return Callback.Invoke(null);
      }
      return null;
    }
  }

  internal sealed class ButtonXErrorAction : FSharpFunc<Unit, Unit>
  {
    internal ButtonXErrorAction() {
    }

    public override Unit Invoke(Unit unit) {
      // The returned value is discarded, so this handler never runs a caller action.
      InputResponse.btnDownCore("x", "error");
      return null;
    }
  }

  internal sealed class ButtonAErrorAction : FSharpFunc<Unit, Unit>
  {
    internal ButtonAErrorAction() {
    }

    public override Unit Invoke(Unit unit) {
      InputResponse.btnDownCore("a", "error");
      return null;
    }
  }
}
}
