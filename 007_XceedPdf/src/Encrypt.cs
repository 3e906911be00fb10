/*
 * Turns the user and owner passwords and the granted permissions of a PDF document into the values
 * of its encryption dictionary. CreateKeys fills an Encryptor's OwnerKey, MasterKey and UserKey
 * from the padded passwords and the permission word. WriteBody writes the dictionary and copies
 * the OwnerKey and UserKey it finds on the output stream's Encryptor into O and U, so CreateKeys
 * must have filled that Encryptor first. Both methods build the permission word the same way, so
 * the P entry matches the value hashed into the master key.
 */
using System;

using Xceed.Pdf;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Encryption;

namespace Xceed.Pdf
{
   public class Encrypt :
          Object
   {
      // Constructors
      public
         Encrypt()
      {
         _owner = null;
         _user = null;
         _permissions = DocumentPermission.None;
      }

      // Public properties

      public string Owner
      {
         get
         {
            return _owner;
         }
         set
         {
            _owner = value;
         }
      }

      public string User
      {
         get
         {
            return _user;
         }
         set
         {
            _user = value;
         }
      }

      public DocumentPermission Permissions
      {
         get
         {
            return _permissions;
         }
         set
         {
            _permissions = value;
         }
      }

      // Public methods

      public void
         CreateKeys(Encryptor encryptor)
      {
         // Without an Encryptor nothing is computed and no key is touched.
         if (encryptor == null)
            return;
         int length;

         // begin holds the user password cut or padded to exactly 32 bytes using the fixed 32-byte
         // _padding table. A 5-character password keeps its 5 bytes and takes the first 27 bytes
         // of _padding. A 40-character one keeps only its first 32. A null or empty password
         // becomes _padding itself.
         byte[] begin = new byte[32];
         length = (_user != null) ? _user.Length : 0;
         if (length > 0)
         {
            System.Array.Copy(System.Text.Encoding.ASCII.GetBytes(_user), 0, begin, 0,
               Math.Min(length, 32));
            if (length < 32)
               System.Array.Copy(_padding, 0, begin, length, 32 - length);
         }
         else
            System.Array.Copy(_padding, 0, begin, 0, 32);

         // end is built the same way from the owner password and is used only as MD5 input for the
         // owner key.
         byte[] end = new byte[32];
         length = (_owner != null) ? _owner.Length : 0;
         if (length > 0)
         {
            System.Array.Copy(System.Text.Encoding.ASCII.GetBytes(_owner), 0, end, 0,
               Math.Min(length, 32));
            if (length < 32)
               System.Array.Copy(_padding, 0, end, length, 32 - length);
         }
         else
            System.Array.Copy(_padding, 0, end, 0, 32);

         MD5 md5 = encryptor.MD5;
         RC4Encryptor rc4 = encryptor.RC4Encryptor;
         byte[] hash = md5.ComputeHash(end);

         // The owner key is the padded user password run through RC4 with the MD5 hash of the
         // padded owner password as key material, passing Encryptor.MasterKeyLength along.
         encryptor.OwnerKey = rc4.Encrypt(begin, hash, Encryptor.MasterKeyLength);

         // Starts with every bit set except the low six, then ORs in one bit per granted flag.
         // With Print and Copy granted the word is 0xffffffc0 | 0x04 | 0x10 = 0xffffffd4.
         uint permissions = 0xffffffc0;
         if ((_permissions & DocumentPermission.Print) == DocumentPermission.Print)
            permissions |= 0x00000004;
         if ((_permissions & DocumentPermission.Modify) == DocumentPermission.Modify)
            permissions |= 0x00000008;
         if ((_permissions & DocumentPermission.Copy) == DocumentPermission.Copy)
            permissions |= 0x00000010;
         if ((_permissions & DocumentPermission.Add) == DocumentPermission.Add)
            permissions |= 0x00000020;

         // The master key hash covers the padded user password, then the owner key, then the
         // permission word written low byte first.
         OutputStream stream = new OutputStream();
         stream.Write(begin);
         stream.Write(encryptor.OwnerKey);
         stream.Write((byte)permissions);
         stream.Write((byte)(permissions >> 8));
         stream.Write((byte)(permissions >> 16));
         stream.Write((byte)(permissions >> 24));

         hash = md5.ComputeHash(stream.Buffer, 0, stream.Size);
         // Only the first MasterKeyLength bytes of the hash are kept, copied into the Encryptor's
         // existing MasterKey buffer.
         System.Array.Copy(hash, 0, encryptor.MasterKey, 0, Encryptor.MasterKeyLength);

         // The user key is the padding table run through RC4 under that hash, so it depends on
         // both passwords and on the permissions.
         encryptor.UserKey = rc4.Encrypt(_padding, hash, Encryptor.MasterKeyLength);
      }

      // Protected methods

      protected override void
         WriteBody(IOutputStream stream)
      {
         Dictionary dictionary = new Dictionary();
         dictionary.WrapBound = 1;

         Dictionary.EntryCollection entries = dictionary.Content;

         // Filter, Length, R and V are constants, written whether or not an Encryptor is attached
         // to the stream.
         entries.Add(new Name("Filter"), new Name("Standard"));
         entries.Add(new Name("Length"), new Integer(40));
         entries.Add(new Name("R"), new Integer(2));
         entries.Add(new Name("V"), new Integer(1));

         // The same word as in CreateKeys; the cast to int turns it negative because its high bits
         // are set, so 0xffffffc0 is written as -64.
         uint permissions = 0xffffffc0;
         if ((_permissions & DocumentPermission.Print) == DocumentPermission.Print)
            permissions |= 0x00000004;
         if ((_permissions & DocumentPermission.Modify) == DocumentPermission.Modify)
            permissions |= 0x00000008;
         if ((_permissions & DocumentPermission.Copy) == DocumentPermission.Copy)
            permissions |= 0x00000010;
         if ((_permissions & DocumentPermission.Add) == DocumentPermission.Add)
            permissions |= 0x00000020;

         entries.Add(new Name("P"), new Integer((int)permissions));

         Encryptor encryptor = stream.Encryptor;
         // O and U are written only when the stream carries an Encryptor, and they hold whatever
         // CreateKeys last stored on it.
         if (encryptor != null)
         {
            entries.Add(new Name("O"), new Literal(encryptor.OwnerKey));
            entries.Add(new Name("U"), new Literal(encryptor.UserKey));
         }

         dictionary.Write(stream);
      }

      // Private static members

      private static byte[] _padding = new byte[32]
      {
         0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41,
         0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
         0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80,
         0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A
      };

      // Private members

      private string             _owner;
      private string             _user;
      private DocumentPermission _permissions;
   }
}
