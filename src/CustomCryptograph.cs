/*
 * XORs each data byte with the UTF-8 bytes of the key, repeated in a cycle, and is exported to
 * Lua. The string forms wrap this with UTF-8 and Base64. XOR is its own inverse, so Encrypt and
 * Decrypt do the same byte work, and the byte-array forms change the array in place.
 */
using SLua;

[CustomLuaClass]
public class CustomCryptograph
{
	public static string Decrypt(string s,string key)
	{
		byte[] orgStrb = System.Convert.FromBase64String(s);
		CustomCryptograph.Decrypt(orgStrb, key);
		return System.Text.Encoding.UTF8.GetString(orgStrb);
	}

	public static void Decrypt(byte[] orgStrb,string key)
	{
		byte[] keyStrb = System.Text.Encoding.UTF8.GetBytes(key);
		for (int i = 0;i < orgStrb.Length;i++)
		{
			// With a 3-byte key, data byte 3 uses key byte 0 again.
			orgStrb[i] = (byte)(orgStrb[i] ^ keyStrb[i % keyStrb.Length]);
		}
	}

	public static void Encrypt(byte[] bs,string key)
	{
		byte[] keyStrb = System.Text.Encoding.UTF8.GetBytes(key);
		for (int i = 0;i < bs.Length;i++)
		{
			bs[i] = (byte)(bs[i] ^ keyStrb[i % keyStrb.Length]);
		}
	}

	public static string Encrypt(string s,string key)
	{
		var src = System.Text.Encoding.UTF8.GetBytes(s);
		CustomCryptograph.Encrypt(src, key);
		return System.Convert.ToBase64String(src);
	}
}
