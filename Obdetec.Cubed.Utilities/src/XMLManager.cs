using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace Obdetec.Cubed.Utilities
{
    /// <summary>
    /// Generic XML Manager is a serialisation engine that supports loading and saving of any xml string to and from any object, with the additional ability to serialise and deserialise the same xml to formats of a byte array, base64 and encrypted string.
    /// </summary>
    /// <typeparam name="type">The type t.</typeparam>
    public static class XMLManager<type>
    {
        #region "Methods for conversion to XML string"

        /// <summary>
        /// Converts the object to an XML string
        /// </summary>
        /// <param name="originalobject"></param>
        /// <returns></returns>
        public static String SerialiseXML(type originalobject)
        {
            // For a value-type argument this check is always true.
            if (originalobject != null)
            {
                try
                {
                    XmlSerializer s1 = new XmlSerializer(typeof(type));
                    StringBuilder output = new StringBuilder();
                    StringWriter stringwriter = new StringWriter(output);
                    s1.Serialize(stringwriter, originalobject);

                    stringwriter.Close();

                    // StringWriter.ToString returns its StringBuilder contents, which stay
                    // readable after Close.
                    return stringwriter.ToString();
                }
                catch (Exception ex)
                {
                    // The full ex.ToString() is appended because the Message override returns this
                    // text verbatim.
                    throw new InvalidXMLException("The XML Serialisation failed." + ex.ToString(), ex, String.Empty);
                }
            }
            else
                throw new InvalidXMLException("The object to serialise is null", null, String.Empty);
        }

        /// <summary>
        /// Converts the object to an XML string and saves it to a file.
        /// </summary>
        /// <param name="filename">The filename to save to disk.</param>
        /// <param name="originalobject">The original object.</param>
        public static void SerialiseToFile(String filename, type originalobject)
        {
            if (originalobject != null)
            {
                try
                {
                    FileAccess.DeleteFile(filename);
                    XmlSerializer xs = new XmlSerializer(typeof(type));
                    TextWriter tw = new StreamWriter(filename);
                    xs.Serialize(tw, originalobject);
                    tw.Close();
                }
                catch (Exception ex)
                {
                    throw new InvalidXMLException("The XML Serialisation failed." + ex.ToString(), ex, String.Empty);
                }
            }
            else
                throw new InvalidXMLException("The object to serialise is null", null, String.Empty);
        }

        #endregion

        #region "Methods for conversion to Byte Array and Base64"

        /// <summary>
        /// Converts the object to a Byte Array
        /// </summary>
        /// <param name="originalobject"></param>
        /// <returns></returns>
        public static Byte[] SerialiseByteArray(type originalobject)
        {
            if (originalobject != null)
            {
                try
                {
                    // A StringWriter makes the serialiser declare utf-16. The declaration is
                    // rewritten so that it matches the UTF-8 bytes produced here, which
                    // DeserialiseByteArray decodes as UTF-8.
                    return Encoding.UTF8.GetBytes(SerialiseXML(originalobject).Replace("utf-16", "utf-8"));
                }
                catch (Exception ex)
                {
                    throw new InvalidXMLException("The Binary Serialisation failed.", ex, String.Empty);
                }
            }
            else
                throw new InvalidXMLException("The object to serialise is null", null, String.Empty);
        }

        /// <summary>
        /// Converts the object to a Base64 string
        /// </summary>
        /// <param name="originalobject"></param>
        /// <returns></returns>
        public static String SerialiseBase64(type originalobject)
        {
            if (originalobject != null)
            {
                try
                {
                    // Base64 over UTF-16 bytes. DeserialiseBase64 decodes with Encoding.Unicode,
                    // so this output cannot be swapped with SerialiseByteArray's UTF-8.
                    return Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(SerialiseXML(originalobject)));
                }
                catch (Exception ex)
                {
                    throw new InvalidXMLException("The XML Serialisation failed.", ex, String.Empty);
                }
            }
            else
                throw new InvalidXMLException("The object to serialise is null", null, String.Empty);
        }

        #endregion

        #region "Methods for conversion to an encrypted string"

        /// <summary>
        /// Converts the object to an Base64 Encrypted string
        /// </summary>
        /// <param name="originalobject"></param>
        /// <returns></returns>
        public static String SerialiseEncrypted(type originalobject)
        {
            if (originalobject != null)
            {
                try
                {
                    // The layers are XML, then UTF-16 Base64, then EncryptString with the built-in
                    // keyword. DeserialiseEncrypted removes them in reverse order.
                    return EncryptionManager.EncryptString(SerialiseBase64(originalobject));
                }
                catch (Exception ex)
                {
                    throw new InvalidXMLException("The XML Serialisation failed.", ex, String.Empty);
                }
            }
            else
                throw new InvalidXMLException("The object to serialise is null", null, String.Empty);
        }

        #endregion

        #region "Methods for loading from XML"

        /// <summary>
        /// Converts standard xml into an object
        /// </summary>
        /// <param name="standardxml"></param>
        /// <returns></returns>
        public static type DeserialiseXML(String standardxml)
        {
            // Empty input throws instead of returning a default object.
            if (standardxml != null && standardxml != String.Empty)
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(type));
                    StringReader sr = new StringReader(standardxml);
                    type newType = (type)xs.Deserialize(sr);
                    sr.Close();
                    return newType;
                }
                catch (Exception ex)
                {
                    // The failing XML is carried as Details, which the exception reports as its
                    // StackTrace.
                    throw new InvalidXMLException("The XML deserialisation failed", ex, standardxml);
                }
            }
            else
                throw new InvalidXMLException("The XML was null or empty", null, standardxml);
        }

        /// <summary>
        /// Converts an xml document into an object
        /// </summary>
        /// <param name="filename">The XML filename.</param>
        /// <returns></returns>
        public static type DeserialiseFromFile(String filename)
        {
            // A missing file is reported as InvalidXMLException, not a file-not-found error, with
            // the file name as Details.
            if (filename != null && filename != String.Empty && File.Exists(filename))
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(type));
                    TextReader tr = new StreamReader(filename);
                    type newType = (type)xs.Deserialize(tr);
                    tr.Close();
                    return newType;
                }
                catch (Exception ex)
                {
                    throw new InvalidXMLException("The XML deserialisation failed", ex, filename);
                }
            }
            else
                throw new InvalidXMLException("The file was null, empty or did not exist", null, filename);
        }

        #endregion

        #region "Methods for loading from Base64"

        /// <summary>
        /// Converts Base64 String into an object
        /// </summary>
        /// <param name="base64xml"></param>
        /// <returns></returns>
        public static type DeserialiseBase64(String base64xml)
        {
            if (base64xml != null && base64xml != String.Empty)
            {
                try
                {
                    return DeserialiseXML(System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(base64xml)));
                }
                catch (Exception ex)
                {
                    throw new InvalidXMLException("The XML deserialisation failed", ex, base64xml);
                }
            }
            else
                throw new InvalidXMLException("The XML was null or empty", null, base64xml);
        }

        #endregion

        #region "Methods for loading from an encrypted string"

        /// <summary>
        /// Converts Encrypted String into an object
        /// </summary>
        /// <param name="encryptedxml"></param>
        /// <returns></returns>
        public static type DeserialiseEncrypted(String encryptedxml)
        {
            if (encryptedxml != null && encryptedxml != String.Empty)
            {
                try
                {
                    // DecryptString returns empty on any failure, so a wrong key or corrupt data
                    // surfaces as DeserialiseBase64's "null or empty" error, wrapped by the catch
                    // below.
                    return DeserialiseBase64(EncryptionManager.DecryptString(encryptedxml));
                }
                catch (Exception ex)
                {
                    throw new InvalidXMLException("The XML deserialisation failed", ex, encryptedxml);
                }
            }
            else
                throw new InvalidXMLException("The XML was null or empty", null, encryptedxml);
        }

        #endregion

        #region "Methods for loading from a byte array"

        /// <summary>
        /// Converts Byte Array into an object
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static type DeserialiseByteArray(Byte[] bytes)
        {
            if (bytes != null && bytes.Length > 0)
            {
                try
                {
                    return DeserialiseXML(Encoding.UTF8.GetString(bytes));
                }
                catch (Exception ex)
                {
                    throw new InvalidXMLException("The Binary deserialisation failed.", ex, String.Empty);
                }
            }
            else
                throw new InvalidXMLException("The XML was null or empty", null, bytes == null ? String.Empty : bytes.ToString());
        }
        #endregion
    }
}
