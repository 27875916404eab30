/*
 * Exposes the CSharpUtils type to Lua scripts through SLua: each static wrapper reads its
 * arguments from the Lua stack by position, calls the matching CSharpUtils member, and pushes the
 * results back. On success a wrapper pushes true first and then any return values, and its return
 * value is how many values it pushed. Exceptions thrown while reading arguments or in the called
 * member are caught and handed to error(l, e). reg builds the Lua type table by adding the
 * wrappers and the property getters and setters one after another, then finishes it with
 * createTypeMetatable.
 */
using System;
using UnityEngine;
using SLua;
using System.Collections.Generic;


/// <summary>
/// Kept from code stripping by the Preserve attribute, because the wrappers are reached only
/// through delegates that reg registers, not through direct calls. Most members are static and read
/// their first argument at stack position 1; SplitFiles is the exception.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_CSharpUtils : LuaObject {

	/// <summary>
	/// An empty constructor; the class is used only through its static members.
	/// </summary>
	public Lua_CSharpUtils()
	{
	}

	/// <summary>
	/// Instance binding: position 1 holds the CSharpUtils object, so the real arguments start at
	/// position 2. Only the status flag is returned to Lua, and the split result reaches the caller
	/// through the callback instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int SplitFiles(IntPtr l)
	{
		try
		{
			// checkSelf fetches the object the method was called on; if that value is not a
			// CSharpUtils, the cast throws and the catch block reports the error to Lua.
			CSharpUtils cSharpUtils = (CSharpUtils)checkSelf(l);
			string text;
			checkType(l, 2, out text);
			System.Action<Dictionary<string, string[]>> action;
			// The third argument must be convertible to an Action taking a dictionary of string
			// arrays keyed by string; CSharpUtils.SplitFiles delivers its result through this
			// delegate.
			checkDelegate(l, 3, out action);
			char[] paramList;
			// Every argument from position 4 onward is gathered into one char array, so a Lua call
			// passes the separator characters as trailing varargs.
			checkParams(l, 4, out paramList);
			cSharpUtils.SplitFiles(text, action, paramList);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Takes no arguments and returns two values to Lua: the status flag and the timestamp as a
	/// long.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetCurTimeStamp_s(IntPtr l)
	{
		try
		{
			long value = CSharpUtils.GetCurTimeStamp();
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns three values (status, timestamp, DateTime) instead of two, because GetTimeStamp
	/// takes the DateTime by ref.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetTimeStamp_s(IntPtr l)
	{
		try
		{
			DateTime time;
			// DateTime is a struct, so it is read with checkValueType instead of checkType.
			checkValueType(l, 1, out time);
			long value = CSharpUtils.GetTimeStamp(ref time);
			pushValue(l, true);
			pushValue(l, value);
			// The DateTime is pushed back after the call so that the Lua caller sees any change
			// GetTimeStamp made through the ref parameter.
			pushValue(l, time);
			return 3;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The argument is read as a plain object, so any Lua value is accepted here; how it becomes an
	/// int is decided entirely by CSharpUtils.Int. Float_s, Long_s, Bool_s and String_s below use
	/// the same pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int Int_s(IntPtr l)
	{
		try
		{
			object parameter;
			checkType(l, 1, out parameter);
			int value = CSharpUtils.Int(parameter);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Same shape as Int_s, with CSharpUtils.Float doing the conversion and a float pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int Float_s(IntPtr l)
	{
		try
		{
			object parameter;
			checkType(l, 1, out parameter);
			float value = CSharpUtils.Float(parameter);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Same shape as Int_s, returning the long produced by CSharpUtils.Long.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int Long_s(IntPtr l)
	{
		try
		{
			object parameter;
			checkType(l, 1, out parameter);
			long value = CSharpUtils.Long(parameter);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Same shape as Int_s, returning the bool produced by CSharpUtils.Bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int Bool_s(IntPtr l)
	{
		try
		{
			object parameter;
			checkType(l, 1, out parameter);
			bool value = CSharpUtils.Bool(parameter);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Same shape as Int_s, returning the string produced by CSharpUtils.String.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int String_s(IntPtr l)
	{
		try
		{
			object parameter;
			checkType(l, 1, out parameter);
			string value = CSharpUtils.String(parameter);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The argument must be an integer size; Lua gets back the string that NetByteSize builds from
	/// it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int NetByteSize_s(IntPtr l)
	{
		try
		{
			int size;
			checkType(l, 1, out size);
			string value = CSharpUtils.NetByteSize(size);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Chooses between the two CSharpUtils.Random overloads by checking the argument count and
	/// types at run time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int Random_s(IntPtr l)
	{
		try
		{
			// lua_gettop gives the number of arguments on the stack; matchType compares that count
			// and the types starting at position 1 with the listed signature.
			int num = LuaDLL.lua_gettop(l);
			// The float signature is tested before the int one, and the first test that accepts
			// the arguments wins; swapping the two blocks changes which overload runs whenever
			// both tests would match.
			if (matchType(l, num, 1, typeof(float), typeof(float)))
			{
				float min;
				checkType(l, 1, out min);
				float max;
				checkType(l, 2, out max);
				float value = CSharpUtils.Random(min, max);
				pushValue(l, true);
				pushValue(l, value);
				return 2;
			}
			if (matchType(l, num, 1, typeof(int), typeof(int)))
			{
				int min2;
				checkType(l, 1, out min2);
				int max2;
				checkType(l, 2, out max2);
				int value2 = CSharpUtils.Random(min2, max2);
				pushValue(l, true);
				pushValue(l, value2);
				return 2;
			}
			// When neither signature fits, nothing is thrown: Lua receives two values, false and
			// the message, so callers must check the first result.
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function Random to call");
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// One string in, one string out; the whole transformation is done by CSharpUtils.Uid.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int Uid_s(IntPtr l)
	{
		try
		{
			string org;
			checkType(l, 1, out org);
			string value = CSharpUtils.Uid(org);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns whatever GetFileText yields for the path; any exception it raises is sent to Lua
	/// through error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetFileText_s(IntPtr l)
	{
		try
		{
			string filePath;
			checkType(l, 1, out filePath);
			string value = CSharpUtils.GetFileText(filePath);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Passes the full path through and returns the stripped string produced by CSharpUtils.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int RemoveRelativePathAndExtension_s(IntPtr l)
	{
		try
		{
			string fullPath;
			checkType(l, 1, out fullPath);
			string value = CSharpUtils.RemoveRelativePathAndExtension(fullPath);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Same shape as RemoveRelativePathAndExtension_s, calling only the path-removal step.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int RemoveRelativePath_s(IntPtr l)
	{
		try
		{
			string fullPath;
			checkType(l, 1, out fullPath);
			string value = CSharpUtils.RemoveRelativePath(fullPath);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Same shape again, calling only the extension-removal step.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int RemoveExtension_s(IntPtr l)
	{
		try
		{
			string file;
			checkType(l, 1, out file);
			string value = CSharpUtils.RemoveExtension(file);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns the hash string that CSharpUtils.md5 computes from the source text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int md5_s(IntPtr l)
	{
		try
		{
			string source;
			checkType(l, 1, out source);
			string value = CSharpUtils.md5(source);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The overload is chosen by argument count alone, and the types are checked only afterwards by
	/// checkType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int SetScale_s(IntPtr l)
	{
		try
		{
			int num = LuaDLL.lua_gettop(l);
			// Two arguments means a GameObject plus one uniform scale factor.
			if (num == 2)
			{
				GameObject go;
				checkType(l, 1, out go);
				float num2;
				checkType(l, 2, out num2);
				CSharpUtils.SetScale(go, num2);
				pushValue(l, true);
				return 1;
			}
			// Four arguments means a GameObject plus separate x, y and z factors.
			if (num == 4)
			{
				GameObject go2;
				checkType(l, 1, out go2);
				float x;
				checkType(l, 2, out x);
				float y;
				checkType(l, 3, out y);
				float z;
				checkType(l, 4, out z);
				CSharpUtils.SetScale(go2, x, y, z);
				pushValue(l, true);
				return 1;
			}
			// Any other count, for example three, ends here with false and a message. A correct
			// count with a wrong type throws inside checkType and goes to error instead.
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function SetScale to call");
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Requires exactly a GameObject and three floats in positions 1 to 4; if any of these is
	/// missing or has the wrong type, checkType throws.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int SetRotation_s(IntPtr l)
	{
		try
		{
			GameObject hair;
			checkType(l, 1, out hair);
			float x;
			checkType(l, 2, out x);
			float y;
			checkType(l, 3, out y);
			float z;
			checkType(l, 4, out z);
			CSharpUtils.SetRotation(hair, x, y, z);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Like md5_s, except that the argument is a file path and CSharpUtils.md5file computes the
	/// hash.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int md5file_s(IntPtr l)
	{
		try
		{
			string path;
			checkType(l, 1, out path);
			string value = CSharpUtils.md5file(path);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Two Vector3 values and a float tolerance; Lua gets back the comparison result from
	/// CSharpUtils.EqualApproximately.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int EqualApproximately_s(IntPtr l)
	{
		Vector3 a;
		Vector3 b;
		try
		{
			checkType(l, 1, out a);
			checkType(l, 2, out b);
			float epison;
			checkType(l, 3, out epison);
			bool value = CSharpUtils.EqualApproximately(a, b, epison);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Takes no arguments and returns only the status flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int ClearMemory_s(IntPtr l)
	{
		try
		{
			CSharpUtils.ClearMemory();
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Builds a Vector3 from three numbers and pushes it to Lua as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int Vector3Factory_s(IntPtr l)
	{
		try
		{
			float x;
			checkType(l, 1, out x);
			float y;
			checkType(l, 2, out y);
			float z;
			checkType(l, 3, out z);
			Vector3 value = CSharpUtils.Vector3Factory(x, y, z);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The two-component version of Vector3Factory_s.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int Vector2Factory_s(IntPtr l)
	{
		try
		{
			float x;
			checkType(l, 1, out x);
			float y;
			checkType(l, 2, out y);
			Vector2 value = CSharpUtils.Vector2Factory(x, y);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Position 3 is read with checkArray, so Lua must pass a table of strings there; a boolean
	/// flag follows at position 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int SetRichText_s(IntPtr l)
	{
		try
		{
			UnityEngine.UI.Text m_ComponentText;
			checkType(l, 1, out m_ComponentText);
			string text;
			checkType(l, 2, out text);
			string[] array;
			checkArray(l, 3, out array);
			bool value;
			checkType(l, 4, out value);
			CSharpUtils.SetRichText(m_ComponentText, text, array, value);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Takes the Text component, the string to display and an integer fit height, in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int SetArabicUIText_s(IntPtr l)
	{
		try
		{
			UnityEngine.UI.Text currText;
			checkType(l, 1, out currText);
			string value;
			checkType(l, 2, out value);
			int fitHeight;
			checkType(l, 3, out fitHeight);
			CSharpUtils.SetArabicUIText(currText, value, fitHeight);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Needs a Transform argument and returns only the status flag; the work on its children is
	/// done by CSharpUtils.ClearChild.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int ClearChild_s(IntPtr l)
	{
		try
		{
			Transform root;
			checkType(l, 1, out root);
			CSharpUtils.ClearChild(root);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns the status flag and the bool from CSharpUtils.IsHighPerformanceMachine.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int IsHighPerformanceMachine_s(IntPtr l)
	{
		try
		{
			bool value = CSharpUtils.IsHighPerformanceMachine();
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// pushEnum pushes the enum's integer value, so Lua receives a number rather than a name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetQualitySetting_s(IntPtr l)
	{
		try
		{
			GameQualitySetting qualitySetting = CSharpUtils.GetQualitySetting();
			pushValue(l, true);
			pushEnum(l, (int)qualitySetting);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Takes no arguments and returns only the status flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int SetDefaultSetting_s(IntPtr l)
	{
		try
		{
			CSharpUtils.SetDefaultSetting();
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Tries the int signature before the GameQualitySetting one, and the first match wins; with no
	/// match, Lua gets false plus a message rather than an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int SetQualitySettings_s(IntPtr l)
	{
		try
		{
			int num = LuaDLL.lua_gettop(l);
			if (matchType(l, num, 1, typeof(int)))
			{
				int qualityValue;
				checkType(l, 1, out qualityValue);
				CSharpUtils.SetQualitySettings(qualityValue);
				pushValue(l, true);
				return 1;
			}
			if (matchType(l, num, 1, typeof(GameQualitySetting)))
			{
				GameQualitySetting quality;
				// checkEnum converts the Lua value at position 1 to GameQualitySetting for the
				// enum overload.
				checkEnum(l, 1, out quality);
				CSharpUtils.SetQualitySettings(quality);
				pushValue(l, true);
				return 1;
			}
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function SetQualitySettings to call");
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Passes one bool to SetSaveDevicePower and returns only the status flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int SetSaveDevicePower_s(IntPtr l)
	{
		try
		{
			bool notClose;
			checkType(l, 1, out notClose);
			CSharpUtils.SetSaveDevicePower(notClose);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Passes the path through unchanged and returns only the status flag; any exception raised is
	/// sent to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int CreatePathDirectory_s(IntPtr l)
	{
		try
		{
			string path;
			checkType(l, 1, out path);
			CSharpUtils.CreatePathDirectory(path);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns the status flag and the platform string from CSharpUtils.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetPlatformStr_s(IntPtr l)
	{
		try
		{
			string value = CSharpUtils.GetPlatformStr();
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns the status flag and the result of IsUnityEditor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int IsUnityEditor_s(IntPtr l)
	{
		try
		{
			bool value = CSharpUtils.IsUnityEditor();
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The SystemLanguage value reaches Lua as its integer value through pushEnum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetDeviceSysLanguage_s(IntPtr l)
	{
		try
		{
			SystemLanguage deviceSysLanguage = CSharpUtils.GetDeviceSysLanguage();
			pushValue(l, true);
			pushEnum(l, (int)deviceSysLanguage);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Takes a plain int, which pairs with the integer that GetDeviceSysLanguage_s hands to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int SetDeviceSysLanguage_s(IntPtr l)
	{
		try
		{
			int x;
			checkType(l, 1, out x);
			CSharpUtils.SetDeviceSysLanguage(x);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Unlike GetDeviceSysLanguage_s, this returns a string rather than an enum number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetSysLanguage_s(IntPtr l)
	{
		try
		{
			string value = CSharpUtils.GetSysLanguage();
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Passes the string through to CSharpUtils.openURL and returns only the status flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int openURL_s(IntPtr l)
	{
		try
		{
			string url;
			checkType(l, 1, out url);
			CSharpUtils.openURL(url);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns the status flag and the bool that HasWriteAccessToFolder computes for the given
	/// folder.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int HasWriteAccessToFolder_s(IntPtr l)
	{
		try
		{
			string folderPath;
			checkType(l, 1, out folderPath);
			bool value = CSharpUtils.HasWriteAccessToFolder(folderPath);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Accepts any Lua value as the message, because it is read as object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int Log_s(IntPtr l)
	{
		try
		{
			object message;
			checkType(l, 1, out message);
			CSharpUtils.Log(message);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The format string comes from position 1 and every later argument is collected into the
	/// object array, so Lua passes the format values as varargs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int LogFormat_s(IntPtr l)
	{
		try
		{
			string format;
			checkType(l, 1, out format);
			object[] paramList;
			checkParams(l, 2, out paramList);
			CSharpUtils.LogFormat(format, paramList);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The warning-level version of Log_s, with the same handling of arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int LogWarning_s(IntPtr l)
	{
		try
		{
			object message;
			checkType(l, 1, out message);
			CSharpUtils.LogWarning(message);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The warning-level version of LogFormat_s: the format is at position 1 and the varargs start
	/// at position 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int LogWarningFormat_s(IntPtr l)
	{
		try
		{
			string format;
			checkType(l, 1, out format);
			object[] paramList;
			checkParams(l, 2, out paramList);
			CSharpUtils.LogWarningFormat(format, paramList);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The error-level version of Log_s. The message is logged, and the wrapper itself still
	/// reports success.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int LogError_s(IntPtr l)
	{
		try
		{
			object message;
			checkType(l, 1, out message);
			CSharpUtils.LogError(message);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The error-level version of LogFormat_s, with the same positions for the format and its
	/// varargs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int LogErrorFormat_s(IntPtr l)
	{
		try
		{
			string format;
			checkType(l, 1, out format);
			object[] paramList;
			checkParams(l, 2, out paramList);
			CSharpUtils.LogErrorFormat(format, paramList);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Takes no arguments and hands the new ByteArray object to Lua as the second result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int CreateByteArray_s(IntPtr l)
	{
		try
		{
			ByteArray value = CSharpUtils.CreateByteArray();
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Passes the address string in and returns the string that GetUrlIP produces.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetUrlIP_s(IntPtr l)
	{
		try
		{
			string addr;
			checkType(l, 1, out addr);
			string value = CSharpUtils.GetUrlIP(addr);
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns the status flag and the value of CSharpUtils.GetStartGroupName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetStartGroupName_s(IntPtr l)
	{
		try
		{
			string startGroupName = CSharpUtils.GetStartGroupName();
			pushValue(l, true);
			pushValue(l, startGroupName);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns the status flag and the value of CSharpUtils.GetAddGroupName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetAddGroupName_s(IntPtr l)
	{
		try
		{
			string addGroupName = CSharpUtils.GetAddGroupName();
			pushValue(l, true);
			pushValue(l, addGroupName);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns the status flag and the value of CSharpUtils.GetDefaultGroupName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetDefaultGroupName_s(IntPtr l)
	{
		try
		{
			string defaultGroupName = CSharpUtils.GetDefaultGroupName();
			pushValue(l, true);
			pushValue(l, defaultGroupName);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns the status flag and the bool from CSharpUtils.IsiPhoneX.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int IsiPhoneX_s(IntPtr l)
	{
		try
		{
			bool value = CSharpUtils.IsiPhoneX();
			pushValue(l, true);
			pushValue(l, value);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Takes the index as an int, while GetSceneTypeIndex_s returns it as the integer of a
	/// SceneType enum; both ends therefore deal with numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int SetSceneTypeIndex_s(IntPtr l)
	{
		try
		{
			int index;
			checkType(l, 1, out index);
			CSharpUtils.SetSceneTypeIndex(index);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// The SceneType result is pushed as its integer value through pushEnum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int GetSceneTypeIndex_s(IntPtr l)
	{
		try
		{
			SceneType sceneTypeIndex = CSharpUtils.GetSceneTypeIndex();
			pushValue(l, true);
			pushEnum(l, (int)sceneTypeIndex);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Getter for the static curBattleSceneType; it reads the current value each time it is called.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_curBattleSceneType(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, CSharpUtils.curBattleSceneType);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Setter for curBattleSceneType; reg pairs it with get_curBattleSceneType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int set_curBattleSceneType(IntPtr l)
	{
		try
		{
			int curBattleSceneType;
			// The new value is read from position 2, because in a property assignment position 1
			// holds the target being assigned to.
			checkType(l, 2, out curBattleSceneType);
			CSharpUtils.curBattleSceneType = curBattleSceneType;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// A read-only property getter; reg registers it with a null setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_NetAvailable(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, CSharpUtils.NetAvailable);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// A read-only getter whose value is read from CSharpUtils on every access.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_IsWifi(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, CSharpUtils.IsWifi);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// A read-only getter that returns the path value held by CSharpUtils.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_AppStreamingAssetsPathWWW(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, CSharpUtils.AppStreamingAssetsPathWWW);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// A read-only getter, registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_AppStreamingAssetsPath(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, CSharpUtils.AppStreamingAssetsPath);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// A read-only getter, registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_CacheDataPath(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, CSharpUtils.CacheDataPath);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// A read-only getter, registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	public static int get_DataPathWWW(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, CSharpUtils.DataPathWWW);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Registers every wrapper under the Lua type name CSharpUtils. It must run before Lua code
	/// uses that name.
	/// </summary>
	[UnityEngine.Scripting.Preserve]
	public static void reg(IntPtr l)
	{
		// Opens the type table that the addMember calls below fill in; createTypeMetatable at the
		// end completes it, so every addMember call has to stay between the two.
		getTypeTable(l, "CSharpUtils");
		// SplitFiles is the one instance method in the list, so Lua calls it on a CSharpUtils
		// object rather than on the type.
		addMember(l, SplitFiles);
		addMember(l, GetCurTimeStamp_s);
		addMember(l, GetTimeStamp_s);
		addMember(l, Int_s);
		addMember(l, Float_s);
		addMember(l, Long_s);
		addMember(l, Bool_s);
		addMember(l, String_s);
		addMember(l, NetByteSize_s);
		addMember(l, Random_s);
		addMember(l, Uid_s);
		addMember(l, GetFileText_s);
		addMember(l, RemoveRelativePathAndExtension_s);
		addMember(l, RemoveRelativePath_s);
		addMember(l, RemoveExtension_s);
		addMember(l, md5_s);
		addMember(l, SetScale_s);
		addMember(l, SetRotation_s);
		addMember(l, md5file_s);
		addMember(l, EqualApproximately_s);
		addMember(l, ClearMemory_s);
		addMember(l, Vector3Factory_s);
		addMember(l, Vector2Factory_s);
		addMember(l, SetRichText_s);
		addMember(l, SetArabicUIText_s);
		addMember(l, ClearChild_s);
		addMember(l, IsHighPerformanceMachine_s);
		addMember(l, GetQualitySetting_s);
		addMember(l, SetDefaultSetting_s);
		addMember(l, SetQualitySettings_s);
		addMember(l, SetSaveDevicePower_s);
		addMember(l, CreatePathDirectory_s);
		addMember(l, GetPlatformStr_s);
		addMember(l, IsUnityEditor_s);
		addMember(l, GetDeviceSysLanguage_s);
		addMember(l, SetDeviceSysLanguage_s);
		addMember(l, GetSysLanguage_s);
		addMember(l, openURL_s);
		addMember(l, HasWriteAccessToFolder_s);
		addMember(l, Log_s);
		addMember(l, LogFormat_s);
		addMember(l, LogWarning_s);
		addMember(l, LogWarningFormat_s);
		addMember(l, LogError_s);
		addMember(l, LogErrorFormat_s);
		addMember(l, CreateByteArray_s);
		addMember(l, GetUrlIP_s);
		addMember(l, GetStartGroupName_s);
		addMember(l, GetAddGroupName_s);
		addMember(l, GetDefaultGroupName_s);
		addMember(l, IsiPhoneX_s);
		addMember(l, SetSceneTypeIndex_s);
		addMember(l, GetSceneTypeIndex_s);
		// Properties are registered by name with a getter and an optional setter; the final false
		// marks them as static rather than instance members. curBattleSceneType is the only one
		// here with a setter, which makes it writable from Lua.
		addMember(l, "curBattleSceneType", get_curBattleSceneType, set_curBattleSceneType, false);
		// A null setter makes this property read-only from Lua; the remaining properties below are
		// registered the same way.
		addMember(l, "NetAvailable", get_NetAvailable, null, false);
		addMember(l, "IsWifi", get_IsWifi, null, false);
		addMember(l, "AppStreamingAssetsPathWWW", get_AppStreamingAssetsPathWWW, null, false);
		addMember(l, "AppStreamingAssetsPath", get_AppStreamingAssetsPath, null, false);
		addMember(l, "CacheDataPath", get_CacheDataPath, null, false);
		addMember(l, "DataPathWWW", get_DataPathWWW, null, false);
		// Finishes the type table and registers CSingletonMonoBehaviour<CSharpUtils> as its parent
		// type, so members not found on CSharpUtils are looked up on that parent's binding.
		createTypeMetatable(l, null, typeof(CSharpUtils), typeof(CSingletonMonoBehaviour<CSharpUtils>));
	}
}
