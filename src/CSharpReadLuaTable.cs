/*
 * Runs a Lua file through the engine's Lua state and turns the array table it returns into a
 * List<T>, one new T per row, by setting T's public fields whose names match the row's string
 * keys. When the state or the table is missing it appends a note to loger.instance.str and returns
 * null. String values are split on commas for int[], float[] and string[] fields, Lua subtables
 * become typed arrays, and any other value goes through Convert.ChangeType.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;
using SLua;
/**
* 读取lua中的表的工具类
*/
class CSharpReadLuaTable
{
    public static List<T> GetLuaTable<T>(string path)
    {
        // Stays null on the failure paths, so callers get null rather than an empty list.
        List<T> mList = null;
        LuaState mLuaState = AppEngine.Instance.GetLuaState();
        if (mLuaState == null)
        {
            loger.instance.str += "lua init not complete";
            return mList;
        }
        LuaTable mLuaTable = mLuaState.doFile(path) as LuaTable;

        if (mLuaTable == null)
        {
            loger.instance.str += "no lua table";
            return mList;
        }
        mList = new List<T>(mLuaTable.length());

        // Lua arrays start at 1; rows that are not tables are skipped, so the list can end up
        // shorter than length().
        for (int i = 1; i <= mLuaTable.length(); i++)
        {
            // T needs a public parameterless constructor; the entry is added even if none of its
            // fields matched a key.
            T mEntry = (T)Activator.CreateInstance(typeof(T));
            LuaTable mRowLuaTable = mLuaTable[i] as LuaTable;

            if(mRowLuaTable == null)
            {
                continue;
            }
            foreach (LuaTable.TablePair item in mRowLuaTable)
            {
                string fieldName = item.key as string;
                // Keys that are not names (the row's array part) and keys with no matching public
                // field are ignored.
                if (fieldName == null)
                {
                    continue;
                }
                FieldInfo fieldInfo = mEntry.GetType().GetField(fieldName);
                if (fieldInfo == null)
                {
                    continue;
                }
                object fileValue = null;
                string cfgValue = item.value as string;
                if (cfgValue != null && cfgValue != string.Empty)
                {
                    if (fieldInfo.FieldType == typeof(int[]))
                    {
                        // "1,2,3" becomes {1,2,3}; a piece that does not parse, such as the empty
                        // one in "1,,2", throws out of the method.
                        string[] values = cfgValue.Split(new char[] { ',' });
                        fileValue = Array.ConvertAll<string, int>(values, value => int.Parse(value));
                    }
                    else if (fieldInfo.FieldType == typeof(float[]))
                    {
                        string[] values = cfgValue.Split(new char[] { ',' });
                        // float.Parse follows the current culture's decimal separator.
                        fileValue = Array.ConvertAll<string, float>(values, value => float.Parse(value));
                    }
                    //对于字符串数组,采用分割策略
                    else if (fieldInfo.FieldType == typeof(string[]))
                    {
                        fileValue = cfgValue.Split(new char[] { ',' });
                    }
                    else
                    {
                        fileValue = Convert.ChangeType(item.value, fieldInfo.FieldType);
                    }
                }
                else { 
                    if(cfgValue == string.Empty)
                    {
                        // An empty string leaves the field at its default value.
                        continue;
                    }
                   if ((item.value).GetType() == typeof(LuaTable))
                   {
                       LuaTable mTableValues = item.value as LuaTable;
                       Type arrayType = null;
                       Array mArray = null;
                       //对于数组明确元素类型,分别转换
                       if (fieldInfo.FieldType == typeof(int[]))
                       {
                           arrayType = typeof(int);
                           mArray = new int[mTableValues.length()];
                       }
                       else if (fieldInfo.FieldType == typeof(float[]))
                       {
                           arrayType = typeof(float);
                           mArray = new float[mTableValues.length()];
                       }
                       else if (fieldInfo.FieldType == typeof(string[]))
                       {
                           arrayType = typeof(string);
                           mArray = new string[mTableValues.length()];
                       }

                       for (int index = 1; index <= mTableValues.length(); index++)
                       {
                           try {
                               // An element that fails to convert is left at its default, e.g. {1,
                               // "x", 3} for an int[] field gives [1, 0, 3].
                               object temobj = Convert.ChangeType(mTableValues[index], arrayType);
                               mArray.SetValue(temobj, index - 1);
                           }
                           catch (Exception ex)
                           { }
                       }
                       fileValue = mArray;
                   }
                   else {
                       // Values that are neither strings nor tables, such as Lua numbers or
                       // booleans, are converted to the field's type here.
                       fileValue = Convert.ChangeType(item.value, fieldInfo.FieldType);
                   }
                }
                fieldInfo.SetValue(mEntry, fileValue);
            }
            mList.Add(mEntry);
        }
        return mList;
    }
}
