// Stand-in for PlistCS: parses a plist string with plist-cil into plain .NET objects.
using System.Collections.Generic;
using System.Text;
using Claunia.PropertyList;

namespace PlistCS
{
	public static class Plist
	{
		// dict -> Dictionary<string, object>, array -> List<object>, string -> string,
		// integer -> int (long if it does not fit), real -> double, true/false -> bool, date -> DateTime, data -> byte[].
		public static object readPlistSource(string source)
		{
			return Convert(PropertyListParser.Parse(Encoding.UTF8.GetBytes(source)));
		}

		static object Convert(NSObject o)
		{
			switch (o)
			{
				case NSDictionary d:
					var dict = new Dictionary<string, object>();
					foreach (var kv in d) dict[kv.Key] = Convert(kv.Value);
					return dict;
				case NSArray a:
					var list = new List<object>();
					foreach (NSObject item in a) list.Add(Convert(item));
					return list;
				case NSString s:
					return s.Content;
				case NSNumber n:
					if (n.isBoolean()) return n.ToBool();
					if (n.isInteger())
					{
						long l = n.ToLong();
						return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l;
					}
					return n.ToDouble();
				case NSDate date:
					return date.Date;
				case NSData data:
					return data.Bytes;
				default:
					return o?.ToString();
			}
		}
	}
}
