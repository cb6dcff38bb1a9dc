using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Reflection;
using System.Resources;

using Rhino;
using Rhino.Commands;
using Rhino.Geometry;

namespace ArrayCrvPLUS_v2
{
  ///<summary>This class represents a command</summary>
  [CommandStyle(Style.ScriptRunner)]
  [Guid("12fb224b-9b79-ef4c-ebd4-05b2898472aa")]
  public class Command_ArrayCrvPLUS : Rhino.Commands.Command
  {
    private string m_script;

    public override string EnglishName { get { return "ArrayCrvPLUS"; } }

    protected override Result RunCommand(Rhino.RhinoDoc doc, Rhino.Commands.RunMode mode)
    {
      // If the script text has not been retrieved   
      // then initialize the retrieval of the script text.
      CompilerPlugin.LoadLibraries();
      // The macro is built on the first run and kept in this field. Later runs skip the resource
      // lookup and the decryption.
      if (m_script == null)
      {
        // Retrieve the script text from the plugin resources   
        // and decrypt the script
        ResourceManager rm = new ResourceManager("ScriptCode", Assembly.GetExecutingAssembly());
        m_script = rm.GetString("ArrayCrvPLUS");
        // The field stays null here, so the next run tries the lookup again.
        if (m_script == null)
        {
          RhinoApp.WriteLine("The script code for {0} could not be retrieved from the plugin resources.", EnglishName);
          return Result.Failure;
        }

        // Decrypt the script
        m_script = DecryptString(m_script);

        // Format as a command macro
        m_script = string.Format("-_RunScript ({0})", m_script);
      }


      // Run the script
      if (RhinoApp.RunScript(m_script, false))
        return Result.Success;

      // A false result from RunScript is reported as a cancel, not a failure.
      return Result.Cancel;
    }

    private string DecryptString(string text)
    {
      if (text == null)
        throw new ArgumentNullException("text");

      // Empty input gives an empty string without reaching the cipher.
      if (text.Length == 0)
        return String.Empty;

      // Throws FormatException if the resource text is not valid base64.
      byte[] bytes = Convert.FromBase64String(text);

      // Create an RijndaelManaged object
      // with the specified key and IV. 
      var alg = new System.Security.Cryptography.RijndaelManaged();
      alg.KeySize = 128;
      alg.BlockSize = 128;

      // This is the same Guid as the command's attribute. Its 16 bytes serve as both the key and
      // the IV.
      Guid guid = new Guid("12fb224b-9b79-ef4c-ebd4-05b2898472aa");
      // ToByteArray gives 16 bytes, which matches the 128-bit key size set above.
      alg.Key = guid.ToByteArray();
      alg.IV = guid.ToByteArray();

      alg.Mode = System.Security.Cryptography.CipherMode.CBC;
      alg.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
      ICryptoTransform transform = alg.CreateDecryptor();

      // Decrypt the bytes decoded from the base64 string
      byte[] data = transform.TransformFinalBlock(bytes, 0, bytes.Length);

      // Convert the result to a UTF8 string
      return UTF8Encoding.UTF8.GetString(data);
    }
  }
}
