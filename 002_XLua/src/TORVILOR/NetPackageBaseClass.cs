/*
 * Base types for network messages: string-to-value helpers, JSON hooks, and HTTP packages whose
 * subclasses override MessageAPI for the request path and RelevantRevPackage for the reply object.
 */
using UnityEngine;
using LitJson;

namespace TORVILOR
{
	/// <summary>
	/// 类型转换包（重要）
	/// 避免使用Convert类
	/// </summary>
	public class StringConvertPackege : INetPackage
	{
		//直接返回
		protected string To_string(string value) { return value; }
		/// <summary>
		/// Each parser throws on text it cannot read, and the float and double parsers follow the
		/// current culture's number format.
		/// </summary>
		protected double To_double(string value) { return double.Parse(value); }
		protected float To_float(string value) { return float.Parse(value); }
		protected bool To_bool(string value) { return bool.Parse(value); }
		protected byte To_byte(string value) { return byte.Parse(value); }
		protected long To_long(string value) { return long.Parse(value); }
		protected int To_int(string value) { return int.Parse(value); }
	}
	
	/// <summary>
	/// http和socket公共字段
	/// 必须重写接口
	/// </summary>
	public class HttpPublicPackage : StringConvertPackege
	{
		public HttpPublicPackage()
		{
		}
	}
	
	public class HttpPackage : StringConvertPackege
	{
		public HttpPackage()
		{
		}

		public virtual string MessageAPI { get { return "Unknown"; } }
	}

	public class HttpSendPackage : HttpPackage
	{
		public HttpSendPackage()
		{
		}

		public virtual HttpRevPackage RelevantRevPackage { get { return null; } }
	}

	public class HttpRevPackage : HttpPackage
	{
		public HttpRevPackage()
		{
		}
	}
	
	public class INetPackage
	{
		//通用序列化 将类对象序列化Json对象
		public virtual string ToJson()
		{
			// The base ToJson returns null and SerializeFromJson(JsonData) does nothing, so data
			// is carried only by subclasses that override them.
			return null;
		}

		//反序列化 将Json对象序列化为类（必须重写，否则不做任何处理）
		public virtual void SerializeFromJson(JsonData jsonData)
		{
		}

		//反序列化 将Json字符串解析后交给上面的方法处理
		public virtual void SerializeFromJson(string jsonString)
		{
			SerializeFromJson(JsonMapper.ToObject(jsonString));
		}
	}
	
	public class SocketPackage : INetPackage
	{
		public SocketPackage()
		{
		}
	}
}
