/*
 * Helpers for RSA encryption and decryption of strings through a named key container, string
 * re-encoding, regex matching, Base64, MD5 and SHA-1 hex digests, byte-array equality and a
 * date-deadline check. The RSA pair only round-trips when both sides use the same container name,
 * padding mode and Encoding.Default, so those three settings must change together. The nested
 * static classes share no state; each method works only on its arguments.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// 最基本数据处理的静态类。用于将基本的常用的公用函数封装。
    /// 实现以后的软件，只需要在项目中加入该类，即可使用这些公用函数。
    /// </summary>   
    public static class _DataFun
    {
        #region Methods:RSA加密解密

        /// <summary>
        /// Converts the text to bytes with the system default code page, encrypts it with PKCS#1
        /// v1.5 padding (fOAEP false) and returns Base64; input longer than the key's padded block
        /// limit makes Encrypt throw a CryptographicException.
        /// </summary>
        public static string Encryption(string express)
        {
            // The key pair is loaded from or created in this container, so Decrypt can only
            // recover text if it names the same container on a machine holding that key.
            var param = new CspParameters
            {
                KeyContainerName = "oa_erp_dowork"   //密匙容器的名称，保持加密解密一致才能解密成功
            };
            using (var rsa = new RSACryptoServiceProvider(param))
            {
                byte[] plaindata = System.Text.Encoding.Default.GetBytes(express);//将要加密的字符串转换为字节数组
                byte[] encryptdata = rsa.Encrypt(plaindata, false);//将字节数组加密
                return Convert.ToBase64String(encryptdata);//将加密后的字节数组转换为字符串
            }
        }
        /// <summary>
        /// Reverses Encryption step by step: Base64 decode, RSA decrypt with the same padding flag,
        /// then decode with the same default code page.
        /// </summary>
        public static string Decrypt(string ciphertext)
        {
            var param = new CspParameters
            {
                KeyContainerName = "oa_erp_dowork" //密匙容器的名称，保持加密解密一致才能解密成功
            };
            using (var rsa = new RSACryptoServiceProvider(param))
            {
                byte[] encryptdata = Convert.FromBase64String(ciphertext);
                byte[] plaindata = rsa.Decrypt(encryptdata, false);
                return Encoding.Default.GetString(plaindata); //将解密后的密文解码为字符串
            }
        }

        #endregion Methods:RSA加密解密

        public static class _String
        {
            #region Methods

            /// <summary>
            /// 将字符串按sourceEncoding取得字节，再按targetEncoding解码
            /// </summary>
            /// <param name="aSourceEncoding">源的字符集</param>
            /// <param name="aTargetEncoding">目标字符集</param>
            /// <param name="aStringNeedToBeConverted">要被修改的字符串</param>
            /// <returns></returns>
            public static string CharSetConvert(string aSourceEncoding, string aTargetEncoding, string aStringNeedToBeConverted)
            {
                Encoding srcEncodingObj = Encoding.GetEncoding(aSourceEncoding);
                Encoding destEncodingObj = Encoding.GetEncoding(aTargetEncoding);
                // Bytes produced by the source encoding are read as if they were in the target
                // encoding, e.g. "é" from iso-8859-1 is the single byte 0xE9, which UTF-8 decodes
                // to the replacement character.
                byte[] sourceEncodeByte = srcEncodingObj.GetBytes(aStringNeedToBeConverted);
                return destEncodingObj.GetString(sourceEncodeByte);
            }

            /// <summary>
            /// 正则表达式验证 Net Framework 提供的命名空间
            /// </summary>
            /// <param name="aRuleStr">正则表达式字符串</param>
            /// <param name="aSourceStr">匹配的直断字符串</param>
            /// <returns></returns>
            public static bool ValidateRegEx(string aRuleStr, string aSourceStr)
            {
                // A new Regex is built on every call; IsMatch succeeds if the pattern matches
                // anywhere in the text unless the pattern itself is anchored with ^ and $.
                Regex vRegex = new Regex(aRuleStr);
                return vRegex.IsMatch(aSourceStr);
            }

            /// <summary>
            /// 将aSourceString转换成的base64String
            /// </summary>
            /// <param name="aSourceString">需要被转换的字符串</param>
            /// <returns></returns>
            public static string ConvertStringToBase64String(string aSourceString)
            {
                return Convert.ToBase64String(Encoding.Default.GetBytes(aSourceString));
            }

            /// <summary>
            /// MD5加密算法.
            /// </summary>
            /// <param name="s">要进行加密的字符串.</param>
            /// <returns>加密后的字符串.如果为null或者String.Empty，返回String.Empty.</returns>
            public static string MD5(string s)
            {
                // Whitespace-only input such as "   " also returns an empty string, not just null
                // or empty.
                if (string.IsNullOrWhiteSpace(s))
                {
                    return string.Empty;
                }

                MD5 md5 = new MD5CryptoServiceProvider();
                var result = Encoding.UTF8.GetBytes(s);
                result = md5.ComputeHash(result);

                md5.Clear();

                var ret = "";
                for (int i = 0; i < result.Length; i++)
                {
                    // Convert.ToString(byte, 16) drops the leading zero, e.g. 10 gives "a", so
                    // PadLeft makes it "0a"; 16 bytes give 32 lowercase hex characters, leaving
                    // the final PadLeft with nothing to add.
                    ret += Convert.ToString(result[i], 16).PadLeft(2, '0');
                }
                return ret.PadLeft(32, '0');
            }

            /// <summary>
            ///使用sha-1算法进行签名
            /// </summary>
            /// <param name="content"></param>
            /// <returns></returns>
            public static string GetHash(string content)
            {
                SHA1 sha = new SHA1CryptoServiceProvider();
                byte[] sha1bytes = Encoding.Default.GetBytes(content);
                // BitConverter yields uppercase pairs joined by dashes like "AB-0C"; removing the
                // dashes leaves 40 uppercase hex characters, unlike the lowercase MD5 output.
                return BitConverter.ToString(sha.ComputeHash(sha1bytes)).Replace("-", "");
            }

            #endregion
        }

        public static class _Byte
        {
            #region Methods

            /// <summary>
            /// 比较两个byte数组是否相同
            /// </summary>
            /// <param name="aOldByteArr">byte数组1：老数据</param>
            /// <param name="aNewByteArr">byte数组2：新数据</param>
            /// <returns></returns>
            public static bool CompareByteArr(byte[] aOldByteArr, byte[] aNewByteArr)
            {
                // Arrays of different lengths are not equal, so the loop stays within both arrays.
                if (aOldByteArr.GetLength(0) != aNewByteArr.GetLength(0))
                {
                    return false;
                }
                // Equal lengths are already known here, so indexing both arrays is in range; two
                // empty arrays skip the loop and compare equal.
                for (int i = aOldByteArr.GetLength(0) - 1; i >= 0; i--)
                {
                    if (aOldByteArr[i] != aNewByteArr[i])
                    {
                        return false;
                    }
                }
                return true;
            }

            #endregion
        }

        public static class _DataTime
        {
            #region Methods

            /// <summary>
            /// 检查授权码日期是否过期
            /// </summary>
            /// <param name="aExpiredDate"></param>
            /// <returns></returns>
            public static bool CheckDateExpired(DateTime aExpiredDate)
            {
                // Uses local time: the result is true only while now is strictly before the given
                // date, and false from that exact moment on.
                if (DateTime.Now >= aExpiredDate)
                {
                    return false;
                }
                return true;
            }

            #endregion
        }
    }
}
