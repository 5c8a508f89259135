/*
 * Encrypts a string with AES (CBC mode, PKCS7 padding) to Base64, and decrypts it back. The key
 * and IV both come from the seed, so a given text and seed always give the same ciphertext.
 * Decryption only works with the seed used to encrypt. Each call builds a new Aes through
 * CreateAes and disposes it afterwards.
 */
using System;
using System.Security.Cryptography;
using System.Text;

//セーブデータの暗号化/復号
//	AES(CBC, PKCS7)。鍵と初期ベクトルはシードから作るので、同じ文字列とシードからは常に同じ暗号文になる
//	(GameSaveData の *_DEF 定数はこの暗号文をそのまま持っている)
public class EncDec
{
	//暗号化して Base64 文字列で返す
	public static string EncryptString( string _text, string _seed )
	{
		using( Aes aes = CreateAes( _seed ) )
		{
			byte[] data = Encoding.UTF8.GetBytes( _text );
			return Convert.ToBase64String( aes.EncryptCbc( data, CreateIV( _seed ), PaddingMode.PKCS7 ) );
		}
	}

	//Base64 の暗号文を復号して返す
	public static string DecryptString( string _text, string _seed )
	{
		using( Aes aes = CreateAes( _seed ) )
		{
			// FromBase64String throws FormatException when the text is not valid Base64.
			byte[] data = Convert.FromBase64String( _text );
			// With a different seed, the padding check usually fails and DecryptCbc throws
			// CryptographicException.
			return Encoding.UTF8.GetString( aes.DecryptCbc( data, CreateIV( _seed ), PaddingMode.PKCS7 ) );
		}
	}

	//鍵はシードの SHA256(256bit)
	static Aes CreateAes( string _seed )
	{
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData( Encoding.UTF8.GetBytes( _seed ) );
		return aes;
	}

	//初期ベクトルはシードの MD5(128bit)
	static byte[] CreateIV( string _seed )
	{
		return MD5.HashData( Encoding.UTF8.GetBytes( _seed ) );
	}
}
