// Stand-in for uLua's LuaScriptMgr, which no registry serves: only what the game's wraps, states and
// SuperAtlas call. The Lua work is handed to the real Lua 5.4 of the KeraLua package.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    public partial class LuaScriptMgr
    {
        public static LuaScriptMgr Instance;

        public Lua lua;

        // A C# error must not unwind through Lua's C frames, so every C# function returns
        // (true, results...) or (false, message) to this Lua closure, which raises the error.
        const string Guard = "local f = ... local function r(ok, ...) if ok then return ... end error((...), 0) end " +
            "return function(...) return r(f(...)) end";

        int guardRef;
        int nextId;
        Dictionary<int, object> objects = new Dictionary<int, object>();
        // Every delegate handed to Lua stays referenced here, or the garbage collector frees it under Lua.
        List<KeraLua.LuaFunction> functions = new List<KeraLua.LuaFunction>();

        // A new manager closes the one it replaces.
        public LuaScriptMgr()
        {
            if (Instance != null)
            {
                Instance.lua.Close();
            }
            Instance = this;
            lua = new Lua();
            lua.LoadString(Guard);
            guardRef = lua.Ref(LuaRegistry.Index);
            NewMetaTable(typeof(object));
            lua.Pop(1);
        }

        public void Start()
        {
            LuaBinder.Bind(lua.Handle);
        }

        public object[] DoString(string chunk)
        {
            return Run(lua.LoadString(chunk));
        }

        public object[] DoFile(string fileName)
        {
            return Run(lua.LoadFile(fileName));
        }

        object[] Run(LuaStatus loaded)
        {
            int top = lua.GetTop() - 1;
            if (loaded != LuaStatus.OK || lua.PCall(0, -1, 0) != LuaStatus.OK)
            {
                string message = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new Exception(message);
            }
            object[] results = new object[lua.GetTop() - top];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = ToValue(top + 1 + i);
            }
            lua.SetTop(top);
            return results;
        }

        object ToValue(int index)
        {
            switch (lua.Type(index))
            {
                case LuaType.Number: return lua.ToNumber(index);
                case LuaType.String: return lua.ToString(index, false);
                case LuaType.Boolean: return lua.ToBoolean(index);
                case LuaType.UserData: return ToObject(lua, index);
                // Tables and functions come back as null here; uLua returns them as LuaTable and
                // LuaFunction objects.
                default: return null;
            }
        }

        public LuaFunction GetLuaFunction(string name)
        {
            if (lua.GetGlobal(name) != LuaType.Function)
            {
                lua.Pop(1);
                return null;
            }
            return new LuaFunction(this, lua.Ref(LuaRegistry.Index));
        }

        // Calls the function on top of the stack with args.
        internal void Call(object[] args)
        {
            foreach (object arg in args)
            {
                if (arg is string)
                    lua.PushString((string)arg);
                else if (arg is int)
                    lua.PushInteger((int)arg);
                else
                    PushObject(lua.Handle, arg);
            }
            if (lua.PCall(args.Length, 0, 0) != LuaStatus.OK)
            {
                string message = lua.ToString(-1, false);
                lua.Pop(1);
                throw new Exception(message);
            }
        }

        // Pushes f wrapped in the Guard closure.
        void PushFunction(KeraLua.LuaFunction f)
        {
            KeraLua.LuaFunction guarded = delegate(IntPtr L)
            {
                Lua l = Lua.FromIntPtr(L);
                try
                {
                    int n = f(L);
                    l.PushBoolean(true);
                    l.Insert(-n - 1);
                    return n + 1;
                }
                catch (Exception e)
                {
                    l.SetTop(0);
                    l.PushBoolean(false);
                    l.PushString(e.Message);
                    return 2;
                }
            };
            functions.Add(guarded);
            lua.RawGetInteger(LuaRegistry.Index, guardRef);
            lua.PushCFunction(guarded);
            lua.PCall(1, 1, 0);
        }

        // Leaves on the stack the metatable of t's objects: __tostring is ToString(), and __gc
        // lets the object go.
        void NewMetaTable(Type t)
        {
            lua.NewMetaTable(t.FullName);
            PushFunction(delegate(IntPtr L)
            {
                Lua l = Lua.FromIntPtr(L);
                l.PushString(ToObject(l, 1).ToString());
                return 1;
            });
            lua.SetField(-2, "__tostring");
            PushFunction(delegate(IntPtr L)
            {
                objects.Remove(Marshal.ReadInt32(Lua.FromIntPtr(L).ToUserData(1)));
                return 0;
            });
            lua.SetField(-2, "__gc");
        }

        public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
        {
            Lua lua = Instance.lua;
            lua.NewTable();
            foreach (LuaMethod reg in regs)
            {
                LuaCSFunction func = reg.func;
                Instance.PushFunction(delegate(IntPtr state) { return func(state); });
                lua.SetField(-2, reg.name);
            }
            lua.PushCopy(-1);
            // The name becomes a single global, dots and all, where uLua splits a dotted name into
            // nested tables. The fields and baseType arguments are ignored here, while uLua
            // registers the fields and links the metatable to the base type's.
            lua.SetGlobal(libName);
            Instance.NewMetaTable(t);
            lua.Insert(-2);
            lua.SetField(-2, "__index");
            lua.Pop(1);
        }

        public static void PushObject(IntPtr L, object obj)
        {
            Lua l = Lua.FromIntPtr(L);
            if (obj == null)
            {
                l.PushNil();
                return;
            }
            // Each push makes a new userdata, so one object pushed twice gives two Lua values that
            // are not equal; uLua's translator reuses one userdata per object.
            int id = Instance.nextId++;
            Instance.objects[id] = obj;
            Marshal.WriteInt32(l.NewUserData(4), id);
            Type t = obj.GetType();
            while (l.GetMetaTable(t.FullName) != LuaType.Table)
            {
                l.Pop(1);
                t = t.BaseType;
            }
            l.SetMetaTable(-2);
        }

        public static void Push(IntPtr L, Type t)
        {
            PushObject(L, t);
        }

        public static void Push(IntPtr L, string str)
        {
            if (str == null)
                Lua.FromIntPtr(L).PushNil();
            else
                Lua.FromIntPtr(L).PushString(str);
        }

        public static void Push(IntPtr L, UnityEngine.Object obj)
        {
            PushObject(L, obj);
        }

        static object ToObject(Lua l, int index)
        {
            object obj = null;
            if (l.Type(index) == LuaType.UserData)
            {
                Instance.objects.TryGetValue(Marshal.ReadInt32(l.ToUserData(index)), out obj);
            }
            return obj;
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                LuaDLL.luaL_error(L, string.Format("wrong number of arguments: {0} expected, {1} given", count, n));
            }
        }

        public static string GetLuaString(IntPtr L, int index)
        {
            Lua l = Lua.FromIntPtr(L);
            LuaType type = l.Type(index);
            if (type == LuaType.Nil)
                return null;
            if (type != LuaType.String && type != LuaType.Number)
                LuaDLL.luaL_error(L, string.Format("argument {0}: string expected, got {1}", index, l.TypeName(type)));
            return l.ToString(index, false);
        }

        public static double GetNumber(IntPtr L, int index)
        {
            Lua l = Lua.FromIntPtr(L);
            if (!l.IsNumber(index))
                LuaDLL.luaL_error(L, string.Format("argument {0}: number expected, got {1}", index, l.TypeName(index)));
            return l.ToNumber(index);
        }

        public static object GetNetObjectSelf(IntPtr L, int index, string className)
        {
            object obj = ToObject(Lua.FromIntPtr(L), index);
            if (obj == null)
                LuaDLL.luaL_error(L, string.Format("{0} expected as self, use a colon call", className));
            return obj;
        }

        public static UnityEngine.Object GetUnityObject(IntPtr L, int index, Type type)
        {
            Lua l = Lua.FromIntPtr(L);
            object obj = ToObject(l, index);
            if (l.IsNil(index))
                return null;
            if (!type.IsInstanceOfType(obj))
                LuaDLL.luaL_error(L, string.Format("argument {0}: {1} expected", index, type.FullName));
            return (UnityEngine.Object)obj;
        }
    }
}
