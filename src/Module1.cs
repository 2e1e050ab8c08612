/*
 * Returns a copy of a string with each character XOR-ed by a key; calling it again with the same
 * key gives back the input.
 */
using System.Reflection;
using System.Text;

internal class Module1
{
	public static string SERT(string text, int key)
	{
		// Calls from any other assembly get null.
		if (Assembly.GetExecutingAssembly().FullName != Assembly.GetCallingAssembly().FullName)
		{
			return null;
		}
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < text.Length; i++)
		{
			stringBuilder.Append((char)(text[i] ^ key));
		}
		return stringBuilder.ToString();
	}
}
