/*
 * Returns a copy of a string with each character XOR-ed by a key; calling it again with the same
 * key gives back the input.
 */
using System.Linq;
using System.Reflection;
using System.Text;

internal class Module1
{
	public static string SERT(string e, int n)
	{
		// Calls from any other assembly get null.
		if (Assembly.GetExecutingAssembly().FullName != Assembly.GetCallingAssembly().FullName)
		{
			return null;
		}
		StringBuilder stringBuilder = new StringBuilder();
		string text = e;
		for (int i = 0; i < text.Length; i++)
		{
			char value = text[i];
			stringBuilder.Append((char)(value ^ n));
		}
		return stringBuilder.ToString();
	}
}
