/*
 * Gates callbacks on an authority level held in Bootstrap.InputConfig. taskLate and task wrap a
 * callback in an object whose Invoke runs it only when the caller's maxAuthority is at least the
 * current NeedAuth, then pass the result of Utils.task to Utils.excuteLate or Utils.excute.
 * stopInput and BackInput save and restore NeedAuth through PreNeedAuth, so they are meant to be
 * called as a pair, in that order.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using UnityEngine;
using UnityEngine.UI;


namespace Pumpkin {
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class InputAuthMod {
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int NeedAuth {
      get { return Bootstrap.InputConfig.NeedAuth; }
      set { Bootstrap.InputConfig.NeedAuth = value; }
    }
    
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Task taskLate(int maxAuthority, FSharpFunc<Unit, Unit> f) {
      // Differs from task only in handing the wrapped callback to Utils.excuteLate instead of
      // Utils.excute.
      return Utils.excuteLate<Task>(Utils.task(new AuthGatedLateAction(maxAuthority, f)));
    }
    
    [Serializable]
    internal sealed class AuthGatedLateAction : FSharpFunc<Unit, Unit> {
      public int maxAuthority;
      public FSharpFunc<Unit, Unit> f;
      [DebuggerNonUserCode]
      internal AuthGatedLateAction(int maxAuthority, FSharpFunc<Unit, Unit> f) {
        this.maxAuthority = maxAuthority;
        this.f = f;
      }
      
      public override Unit Invoke(Unit unitVar0) {
        // NeedAuth is read when Invoke runs, not when the wrapper is built, so a level change in
        // between decides the outcome; maxAuthority 5 with NeedAuth 1000 skips f and returns null.
        if (this.maxAuthority >= InputAuthMod.NeedAuth) {
          return this.f.Invoke(null);
        }
        return null;
      }
    }
    
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Task task(int maxAuthority, FSharpFunc<Unit, Unit> f) {
      return Utils.excute<Task>(Utils.task(new AuthGatedAction(maxAuthority, f)));
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int PreNeedAuth {
      get { return Bootstrap.InputConfig.PreNeedAuth; }
      set { Bootstrap.InputConfig.PreNeedAuth = value; }
    }
    
    /// <summary>
    /// Blocks every input task, as an open tutorial tip does with 1000, and keeps the level to
    /// hand back.
    /// </summary>
    public static void stopInput() {
      // A second stopInput before BackInput copies 1000 into PreNeedAuth, so the later BackInput
      // leaves NeedAuth at 1000.
      PreNeedAuth = NeedAuth;
      NeedAuth = 1000;
    }
    
    public static void BackInput() {
      NeedAuth = PreNeedAuth;
    }
    
    [Serializable]
    internal sealed class AuthGatedAction : FSharpFunc<Unit, Unit> {
      public int maxAuthority;
      public FSharpFunc<Unit, Unit> f;
      [DebuggerNonUserCode]
      internal AuthGatedAction(int maxAuthority, FSharpFunc<Unit, Unit> f) {
        this.maxAuthority = maxAuthority;
        this.f = f;
      }
      
      public override Unit Invoke(Unit unitVar0) {
        if (this.maxAuthority >= InputAuthMod.NeedAuth) {
          return this.f.Invoke(null);
        }
        return null;
      }
    }
  }
}
