/*
 * Shifts each character of the 62-letter alphabet by 7 times its position, forward in write and
 * back in read, so read undoes write; characters outside the alphabet are kept as they are. For
 * example, write("ab") gives "ai": 'b' at position 1 moves from 11 to 18.
 */
using System;
using System.Text;

// Codifica reversível dos pontos e nomes guardados e enviados ao servidor
public static class MyGame
{
	const string letras = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

	public static string write(string a)
	{
		return Shift(a, 1);
	}

	public static string read(string a)
	{
		return Shift(a, -1);
	}

	static string Shift(string a, int sentido)
	{
		var b = new StringBuilder();
		for (int i = 0; i < a.Length; i++)
		{
			int x = letras.IndexOf(a[i]);
			if (x < 0) b.Append(a[i]);
			else b.Append(letras[((x + sentido * i * 7) % letras.Length + letras.Length) % letras.Length]);
		}
		return b.ToString();
	}
}
