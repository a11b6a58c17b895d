/*
 * Provides runtime helpers built on F# function values. A list-backed pool hands out items by a
 * cursor and reuses them after Resize or clear, and a loop pool cycles a fixed array. Flags are
 * read-and-clear switches, and SettingValue packs a sign and a whole or percentage amount into two
 * ints. A Task runs startf once, then updateFunc while condf holds, then endf. TaskArr, TaskMgr
 * and TaskArrMgr pass their lists to helper objects on each Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
namespace Pumpkin{
	[Serializable]
	public class Pool<T>{
		internal FSharpFunc<T, Unit> openf;
		internal FSharpFunc<Unit, T> generatef;
		internal FSharpFunc<T, Unit> closef;
		internal FSharpFunc<T, Unit> clearf;
		internal System.Collections.Generic.List<T> pool;
		/// <summary>
		/// Slot of the last item handed out; -1 means none, so index + 1 is the number of items in
		/// use.
		/// </summary>
		internal int index;
		public Pool(FSharpFunc<Unit, T> generatef, FSharpFunc<T, Unit> closef, FSharpFunc<T, Unit> openf, FSharpFunc<T, Unit> clearf){
			this.generatef = generatef;
			this.closef = closef;
			this.openf = openf;
			this.clearf = clearf;
			this.pool = new System.Collections.Generic.List<T>();
			this.index = -1;
		}
		/// <summary>
		/// Each call hands out the slot after the last one and creates a new item only when every
		/// existing item is already out, so items are reused after Resize. clear hands each item
		/// to clearf and empties the pool.
		/// </summary>
		public T next{
			get{
				this.index = this.index + 1;
				// Index reaches Count only when every stored item is out. For example, with 3
				// items and index 2, next moves index to 3, generates a fourth item and returns
				// it. openf runs on both new and reused items.
				if(this.index==pool.Count){
					T created = generatef.Invoke(null);
					pool.Add(created);
				}
				openf.Invoke(pool[index]);
				return pool[index];
			}
		}
		public T[] all{
			get{
				// RangeInt32(0, 1, index) is inclusive, so index 2 gives 0,1,2 and index -1 gives
				// an empty array. This covers only items handed out since the last Resize or
				// clear.
				int[] indices = Microsoft.FSharp.Collections.SeqModule.ToArray<int>(Microsoft.FSharp.Core.Operators.CreateSequence<int>(Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(0, 1, index)));
				FSharpFunc<int, T> getter = new Bootstrap.TaskRegistry.PoolGetter<T>(this);
				return Microsoft.FSharp.Collections.ArrayModule.Map<int, T>(getter, indices);
			}
		}
		public void close(){
			// Each stored item goes to the releaser with its position, including items not
			// currently handed out. Neither index nor the list is changed here.
			FSharpFunc<int, FSharpFunc<T, Unit>> releaser = new Bootstrap.TaskRegistry.PoolReleaser<T>(this);
			Microsoft.FSharp.Collections.SeqModule.IterateIndexed<T>(releaser, pool);
		}
		public void Resize(int cnt){
			if(cnt>pool.Count){
				// The range 0..cnt-Count-1 has cnt-Count entries. For example, with Count 2 and
				// cnt 5 the indices are 0,1,2, one for each missing item.
				int[] indices = Microsoft.FSharp.Collections.SeqModule.ToArray<int>(Microsoft.FSharp.Core.Operators.CreateSequence<int>(Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(0, 1, cnt - pool.Count - 1)));
				FSharpFunc<int, T> generator = new Bootstrap.TaskRegistry.PoolGenerator<T>(this);
				pool.AddRange(Microsoft.FSharp.Collections.SeqModule.Map<int, T>(generator, indices));
			}
			// Marks the first cnt items as in use, so the next call to next continues at slot cnt.
			// Resize(0) returns index to -1 without removing any items.
			this.index = cnt - 1;
		}
		public void clear(){
			this.index = -1;
			foreach(T item in pool){
				clearf.Invoke(item);
			}
			pool.Clear();
		}
	}
	[Serializable]
	public class LoopPool<T>{
		internal T[] objs;
		/// <summary>
		/// Starts at the default 0. With a 3-item array, NextItem returns items 0,1,2,0,… and an
		/// empty array makes objs[0] throw IndexOutOfRangeException.
		/// </summary>
		internal int idx;
		internal T[] _all;
		public LoopPool(T[] objs){
			this.objs = objs;
			// _all and objs refer to the same array, so all exposes the live contents.
			this._all = objs;
		}
		public T[] all{
			get{
				return _all;
			}
		}
		public T NextItem{
			get{
				T item = objs[idx];
				this.idx = this.idx + 1;
				if(this.idx==objs.Length){
					this.idx = 0;
				}
				return item;
			}
		}
	}
	[Serializable]
	public class Flags{
		internal int[] idxs;
		internal bool[] flags;
		/// <summary>
		/// x flags, all set.
		/// </summary>
		public Flags(int x){
			this.idxs = Utils.op_DotDotGreater<int>(x, FSharpFunc<int, int>.FromConverter(i => i));
			this.flags = new bool[x];
			reset();
		}

		/// <summary>
		/// Reads and clears the flag, so it returns true at most once per flag until reset runs
		/// again.
		/// </summary>
		public bool isOn(int idx){
			bool isSet = flags[idx];
			if(isSet){
				flags[idx] = false;
			}
			return isSet;
		}
		/// <summary>
		/// Sets every flag whose position appears in idxs, whatever its current state.
		/// </summary>
		public void reset(){
			int[] indices = idxs;
			int i = 0;
			while(i<indices.Length){
				int flagIdx = indices[i];
				flags[flagIdx] = true;
				i = i + 1;
			}
		}
	}
	[Serializable]
	public partial class SettingValue{
		internal int value;
		internal int dir;
		/// <summary>
		/// Stored values from here up are percentages (crudFlt); whole numbers (crudInt) stay
		/// below it. The game's own choice.
		/// </summary>
		internal const int FltBaseValue = 10000;
		public SettingValue(int dir, int value){
			this.dir = dir;
			this.value = value;
		}
		public string Text{
			get{
				// For example, crudFlt(25) stores 10025 with dir 1, which gives Text "25%", fltVal
				// 0.25 and intVal 25. Text ignores dir, so crudInt(-7) shows "7".
				if(value>=FltBaseValue){
					int v = value - FltBaseValue;
					return v.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%";
				}
				return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
		}
		public float fltVal{
			get{
				float amount;
				if(value>=FltBaseValue){
					amount = (value - FltBaseValue) * 0.01f;
				}else{
					amount = value;
				}
				return amount * dir;
			}
		}
		public int intVal{
			get{
				int amount;
				if(value>=FltBaseValue){
					amount = value - FltBaseValue;
				}else{
					amount = value;
				}
				// Zero input gives dir 0, so both fltVal and intVal return 0.
				return amount * dir;
			}
		}
		public static SettingValue crudInt(int x){
			int sign;
			if(x>0){
				sign = 1;
			}else{
				if(x<0){
					sign = -1;
				}else{
					sign = 0;
				}
			}
			// The stored amount is unsigned and the sign sits in dir. A magnitude of 10000 or more
			// lands in the percentage range, so crudInt(10000) reads back as 0%.
			return new SettingValue(sign, Math.Abs(x));
		}
		public static SettingValue crudFlt(int x){
			int sign;
			if(x>0){
				sign = 1;
			}else{
				if(x<0){
					sign = -1;
				}else{
					sign = 0;
				}
			}
			return new SettingValue(sign, FltBaseValue + Math.Abs(x));
		}
	}
	[Serializable]
	public class Task{
		internal FSharpFunc<Unit, Unit> updateFunc;
		internal FSharpFunc<Unit, Unit> startf;
		internal FSharpFunc<Unit, Unit> endf;
		internal FSharpFunc<Unit, bool> condf;
		internal bool isStart;
		internal bool _flag;
		/// <summary>
		/// The task is idle (flag false) until a manager or a TaskArr starts it.
		/// </summary>
		public Task(FSharpFunc<Unit, bool> condf, FSharpFunc<Unit, Unit> updateFunc, FSharpFunc<Unit, Unit> startf, FSharpFunc<Unit, Unit> endf){
			this.condf = condf;
			this.updateFunc = updateFunc;
			this.startf = startf;
			this.endf = endf;
			// Set here as well as in reset, so the first Update runs startf even if the task was
			// never reset.
			this.isStart = true;
		}
		/// <summary>
		/// True while the task runs; setting it false stops the task without running endf.
		/// </summary>
		public bool flag{
			get{
				return _flag;
			}
			set{
				this._flag = value;
			}
		}
		public void reset(){
			this.isStart = true;
			this._flag = true;
		}
		/// <summary>
		/// Update does not check flag itself. When condf fails, updateFunc is skipped in that call,
		/// flag turns false and endf runs once.
		/// </summary>
		public void Update(){
			if(isStart){
				startf.Invoke(null);
				this.isStart = false;
			}
			if(condf.Invoke(null)){
				updateFunc.Invoke(null);
				return ;
			}
			this._flag = false;
			endf.Invoke(null);
		}
	}
	[Serializable]
	public class TaskArr{
		internal List<Task> _tasks;
		internal bool _flag;
		public TaskArr(Task[] tasks){
			this._tasks = new List<Task>(tasks);
		}
		public bool flag{
			get{
				return _flag;
			}
		}
		public void stop(){
			this._flag = false;
		}
		public void init(){
			this._flag = true;
			// Sets _flag and hands every task to the setter, in list order.
			Microsoft.FSharp.Collections.SeqModule.Iterate<Task>(new Bootstrap.TaskRegistry.TaskFlagSetter(), _tasks);
		}
		public void Update(){
			// Cleared before the search, so flag stays false after any call in which TryFind
			// matches no task.
			this._flag = false;
			Bootstrap.TaskRegistry.TaskArrUpdater updater = new Bootstrap.TaskRegistry.TaskArrUpdater(this);
			OptionModule.Iterate<Task>(updater, Microsoft.FSharp.Collections.SeqModule.TryFind<Task>(new Bootstrap.TaskRegistry.TaskFlagReader(), _tasks));
		}
	}
	[Serializable]
	public class TaskMgr{
		internal List<Task> tasks = new List<Task>();
		internal List<Task> tempTasks = new List<Task>();
		public void Update(){
			// Both counts are read before their loops run. tempTasks is emptied only after the
			// remover pass, so each queued entry reaches the remover once.
			ForDo.Repeat(tasks.Count, new Bootstrap.TaskRegistry.TaskMgrUpdater(this));
			ForDo.Repeat(tempTasks.Count, new Bootstrap.TaskRegistry.TaskMgrRemover(this));
			tempTasks.Clear();
		}
		public void add(Task t){
			// Only a task not already listed is reset and added. A repeat add is logged with the
			// current count and left as it is.
			if(!tasks.Contains(t)){
				t.reset();
				tasks.Add(t);
				return ;
			}
			UnityEngine.Debug.Log("tasks.Contains___" + tasks.Count);
		}
		public void clear(){
			// Stops tasks by clearing their flags without running endf, and leaves them in the
			// list.
			foreach(Task t in tasks){
				t._flag = false;
			}
		}
	}
	[Serializable]
	public class TaskArrMgr{
		internal List<TaskArr> tasks = new List<TaskArr>();
		internal List<TaskArr> tempTasks = new List<TaskArr>();
		public void Update(){
			ForDo.Repeat(tasks.Count, new Bootstrap.TaskRegistry.TaskArrMgrUpdater(this));
			ForDo.Repeat(tempTasks.Count, new Bootstrap.TaskRegistry.TaskArrMgrRemover(this));
			tempTasks.Clear();
		}
		public void add(TaskArr t){
			if(!tasks.Contains(t)){
				// init runs only for a TaskArr not already present. A repeat add logs the count
				// instead.
				t.init();
				tasks.Add(t);
				return ;
			}
			UnityEngine.Debug.Log("tasks.Contains___" + tasks.Count);
		}
		
		public void clear(){
			// stop clears each TaskArr's flag, and the list keeps every entry.
			foreach(TaskArr t in tasks){
				t.stop();
			}
		}
	}
	[Serializable]
	public class BrownMovementData{
		internal UnityEngine.Vector3 rdmPos;
		internal UnityEngine.Vector3 rdmRot;
		internal float rdmRotSpd;
		internal UnityEngine.Vector3 rdmRotVec;
		internal float rdmRotSpd2;

		/// <summary>
		/// Each piece drifts on its own random offset, turning axes and speeds, so no two move
		/// alike. The ranges are plain ones: unit offsets and axes, speeds from 0.5 to 1.5.
		/// </summary>
		public BrownMovementData(){
			var unit = new float[]{-1f, 1f, -1f, 1f, -1f, 1f};
			rdmPos = Utils.rdmVec(unit);
			rdmRot = Utils.rdmVec(unit);
			rdmRotSpd = Utils.rdm(0.5f, 1.5f);
			rdmRotVec = Utils.rdmVec(unit);
			rdmRotSpd2 = Utils.rdm(0.5f, 1.5f);
		}

		public UnityEngine.Vector3 GetPosition(float rge){
			// The angle grows with time, so both methods depend on Time.time and change no state.
			UnityEngine.Quaternion rot2 = UnityEngine.Quaternion.Euler( rdmRot * UnityEngine.Time.time * rdmRotSpd );
			UnityEngine.Vector3 v1 = rot2 * rdmPos * rge;
			UnityEngine.Vector3 v2 = rdmPos * rge * (UnityEngine.Mathf.Sin( UnityEngine.Time.time - (rdmPos * rge).magnitude / 10f )
				 * 0.5f);
			// v3 equals v1, so the result is twice the rotated offset plus a pulse along the
			// offset whose phase lags by one tenth of the scaled offset's length.
			UnityEngine.Vector3 v3 = rot2 * rdmPos * rge;
			return v1 + v2 + v3;
		}
		public UnityEngine.Quaternion GetRotation(){
			return UnityEngine.Quaternion.Euler( rdmRotVec * UnityEngine.Time.time * rdmRotSpd2 );
		}
	}
}
