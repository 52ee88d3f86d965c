// 替身：恒生T2通信 HSUCF.Communication（厂商框架不可得）：按字段名打包、解包的行数据，只含本插件调用的成员
using System;
using System.Collections.Generic;

namespace HSUCF.Communication
{
    /// <summary>
    /// T2字段类型
    /// </summary>
    public static class T2Type
    {
        public const sbyte VarChar = 83;
        public const sbyte Int = 73;
        public const sbyte Char = 67;
    }

    /// <summary>
    /// 打包器
    /// </summary>
    public interface IT2Packer
    {
        void AddField(string name, sbyte type, int width, string value);

        void AddField(string name, sbyte type, int value);

        void AddField(string name, sbyte type, char value);
    }

    /// <summary>
    /// 解包器
    /// </summary>
    public interface IT2UnPacker
    {
        int RowCount { get; }

        string GetStr(string name);

        int GetInt(string name);

        char GetChar(string name);

        void Next();
    }

    /// <summary>
    /// ESB消息头
    /// </summary>
    public class T2ESBMessage
    {
        public string OspfName { get; set; }

        public int SystemNo { get; set; }

        public int FunctionID { get; set; }
    }

    /// <summary>
    /// 把请求字段打成一行
    /// </summary>
    public class T2Packer : IT2Packer
    {
        public T2Packer()
        {
            Fields = new Dictionary<string, object>();
        }

        public IDictionary<string, object> Fields { get; private set; }

        public void AddField(string name, sbyte type, int width, string value)
        {
            Fields[name] = value;
        }

        public void AddField(string name, sbyte type, int value)
        {
            Fields[name] = value;
        }

        public void AddField(string name, sbyte type, char value)
        {
            Fields[name] = value;
        }
    }

    /// <summary>
    /// 按行读取应答，行中没有的字段读作空或0
    /// </summary>
    public class T2UnPacker : IT2UnPacker
    {
        private readonly IList<IDictionary<string, object>> rows;
        private int current;

        public T2UnPacker(IList<IDictionary<string, object>> rows)
        {
            this.rows = rows;
        }

        public int RowCount
        {
            get { return rows.Count; }
        }

        public string GetStr(string name)
        {
            object value = Get(name);
            return value == null ? "" : Convert.ToString(value);
        }

        public int GetInt(string name)
        {
            string value = GetStr(name);
            return value == "" ? 0 : Convert.ToInt32(value);
        }

        public char GetChar(string name)
        {
            string value = GetStr(name);
            return value == "" ? '\0' : value[0];
        }

        public void Next()
        {
            current++;
        }

        private object Get(string name)
        {
            object value;
            if (current < rows.Count && rows[current].TryGetValue(name, out value))
            {
                return value;
            }
            return null;
        }
    }
}
