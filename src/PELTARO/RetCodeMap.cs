/*
 * Maps raw return codes to parsed codes and to readable messages. The static constructor runs
 * once, on first use of RetCodeMap. It reflects over the public static fields of RetCode and maps
 * each field's int value either to the code in its RetCodeMap attribute or to itself. GetParsed
 * and Code look codes up in that table, Parse turns the parsed code into a message, and RetErr
 * fills in both from one raw code.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace PELTARO
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    class RetCodeMap : Attribute
    {
        public int ParsedCode;
        public RetCodeMap(int code)
        {
            this.ParsedCode = code;
        }

        static Dictionary<int, int> CodeMap = null;
        static RetCodeMap()
        {
            CodeMap = new Dictionary<int, int>();
            Type type = typeof(RetCode);
            // Every public static field of RetCode must hold an int, or the cast below throws.
            FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (FieldInfo field in fields)
            {
                //读取常量值
                int value = (int)field.GetValue(null);
                if (Attribute.IsDefined(field, typeof(RetCodeMap)))
                {
                    RetCodeMap rm = (RetCodeMap)Attribute.GetCustomAttribute(field, typeof(RetCodeMap));
                    // Dictionary.Add throws on a duplicate key, so two RetCode fields with the
                    // same value make the static constructor fail.
                    CodeMap.Add(value, rm.ParsedCode);
                }
                else
                {
                    // Fields without the attribute map to themselves, so their parsed code equals
                    // the raw code.
                    CodeMap.Add(value, value);
                }
            }
        }

        public static int Code(int code)
        {
            return GetParsed(code);
        }

        public static int GetParsed(int code)
        {
            // The indexer throws KeyNotFoundException for any code that is not a value of a
            // RetCode field.
            return CodeMap[code];
        }

        public static string Parse(int code, object addition = null, int attacthRawCode = 0)
        {
            int c = GetParsed(code);
            // This is the fallback text for parsed codes that have no case below.
            string result = "未解析错误";
            switch (c)
            {
                case 8000: result = "内部错误"; break;
                case 8003: result = "网络连接失败"; break;
                case 8004: result = "服务不可用"; break;
                case 8100: result = "参数错误"; break;
                case 8400: result = "操作失败"; break;
                case 8401: result = "拉起SDK登录界面失败"; break;
                case 8500: result = "登录验证失败，请重试"; break;
                case 8600: result = "生成迁移码失败"; break;
                case 8700: result = "绑定失败"; break;
                case 8701: result = "绑定失败 - 使用的凭据已经绑定其他账号了"; break;
                case 8800: result = "迁移失败"; break;
                case 8900: result = "生成关联码失败"; break;
                case 8910: result = "使用关联码失败"; break;
                case 8911: result = "使用关联码失败 - 关联码超时"; break;
                case 8912: result = "使用关联码失败 - 请先绑定（手机,等有效渠道）"; break;
                case 8913: result = "使用关联码失败 - 无法关联到自身账号"; break;
                case 8914: result = "使用关联码失败 - 目标账号和当前账号有绑定渠道冲突"; break;
            }
            // The bracket shows the raw code unless attacthRawCode is non-zero. For example, a raw
            // code x mapped to 8100 gives "参数错误[x]", while Parse(x, null, 42) gives "参数错误[42]".
            return result + "[" + (attacthRawCode == 0?code:attacthRawCode) + "]";
        }
    }

    class RetErr
    {
        public int Code;
        public string Msg;
        public RetErr(int rawCode)
        {
            this.Code = RetCodeMap.GetParsed(rawCode);
            this.Msg = RetCodeMap.Parse(rawCode);
        }
        public RetErr(int rawCode, int attachCode)
        {
            this.Code = RetCodeMap.GetParsed(rawCode);
            // If attachCode is 0, Parse falls back to showing rawCode in brackets.
            this.Msg = RetCodeMap.Parse(rawCode, null, attachCode);
        }
    }
}
