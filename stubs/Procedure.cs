// Stands in for the GeneXus runtime (GeneXus.Procedure): the base of every procedure.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GeneXus.Application;
namespace GeneXus.Procedure
{
	public abstract class GXProcedure
	{
		protected IGxContext context ;
		protected bool IsMain ;

		public abstract void initialize( ) ;

		public abstract void cleanup( ) ;

		/* Procedures run inside their caller's process: leaving one returns to the caller. */
		protected void ExitApp( )
		{
		}

		public static WaitCallback PropagateCulture( WaitCallback callback )
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			return delegate( object state )
			{
				Thread.CurrentThread.CurrentCulture = culture;
				callback(state);
			};
		}

		/* Base 64, then AES-256 (ECB, PKCS7) with the SHA-256 of the key text as key. */
		protected string Decrypt64( string text, string key )
		{
			if ( text.Length == 0 )
			{
				return "";
			}
			using ( Aes aes = Aes.Create() )
			using ( SHA256 sha = SHA256.Create() )
			{
				aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
				aes.Mode = CipherMode.ECB;
				aes.Padding = PaddingMode.PKCS7;
				byte[] data = Convert.FromBase64String(text);
				using ( ICryptoTransform decryptor = aes.CreateDecryptor() )
				{
					return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
				}
			}
		}
	}

}
