// Stand-in for Microsoft.AspNet.Identity.Core: the user and store contracts, the user manager that finds
// users through its store and checks a password against the hash the store gives, and the salted
// PBKDF2 password hasher.
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity
{
    public interface IUser<out TKey>
    {
        TKey Id { get; }
        string UserName { get; set; }
    }

    public interface IUserStore<TUser, in TKey> : IDisposable where TUser : class, IUser<TKey>
    {
        Task CreateAsync(TUser user);
        Task UpdateAsync(TUser user);
        Task DeleteAsync(TUser user);
        Task<TUser> FindByIdAsync(TKey userId);
        Task<TUser> FindByNameAsync(string userName);
    }

    public interface IUserPasswordStore<TUser, in TKey> : IUserStore<TUser, TKey> where TUser : class, IUser<TKey>
    {
        Task SetPasswordHashAsync(TUser user, string passwordHash);
        Task<string> GetPasswordHashAsync(TUser user);
        Task<bool> HasPasswordAsync(TUser user);
    }

    public enum PasswordVerificationResult
    {
        Failed = 0,
        Success = 1,
        SuccessRehashNeeded = 2
    }

    public interface IPasswordHasher
    {
        string HashPassword(string password);
        PasswordVerificationResult VerifyHashedPassword(string hashedPassword, string providedPassword);
    }

    /// <summary>Hashes as base64 of a format byte 0, a 16-byte random salt and 32 bytes of
    /// PBKDF2 (HMAC-SHA1, 1000 iterations) of the password.</summary>
    public class PasswordHasher : IPasswordHasher
    {
        private const int SaltSize = 16;
        private const int SubkeySize = 32;
        private const int Iterations = 1000;

        public virtual string HashPassword(string password)
        {
            if (password == null)
                throw new ArgumentNullException(nameof(password));
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, SaltSize, Iterations))
            {
                var output = new byte[1 + SaltSize + SubkeySize];
                Buffer.BlockCopy(pbkdf2.Salt, 0, output, 1, SaltSize);
                Buffer.BlockCopy(pbkdf2.GetBytes(SubkeySize), 0, output, 1 + SaltSize, SubkeySize);
                return Convert.ToBase64String(output);
            }
        }

        public virtual PasswordVerificationResult VerifyHashedPassword(string hashedPassword, string providedPassword)
        {
            if (hashedPassword == null || providedPassword == null)
                return PasswordVerificationResult.Failed;
            byte[] stored;
            try { stored = Convert.FromBase64String(hashedPassword); }
            catch (FormatException) { return PasswordVerificationResult.Failed; }
            if (stored.Length != 1 + SaltSize + SubkeySize || stored[0] != 0)
                return PasswordVerificationResult.Failed;

            var salt = new byte[SaltSize];
            Buffer.BlockCopy(stored, 1, salt, 0, SaltSize);
            byte[] subkey;
            using (var pbkdf2 = new Rfc2898DeriveBytes(providedPassword, salt, Iterations))
                subkey = pbkdf2.GetBytes(SubkeySize);

            int diff = 0;
            for (int i = 0; i < SubkeySize; i++)
                diff |= subkey[i] ^ stored[1 + SaltSize + i];
            return diff == 0 ? PasswordVerificationResult.Success : PasswordVerificationResult.Failed;
        }
    }

    public class UserManager<TUser, TKey> : IDisposable where TUser : class, IUser<TKey> where TKey : IEquatable<TKey>
    {
        public UserManager(IUserStore<TUser, TKey> store)
        {
            Store = store ?? throw new ArgumentNullException(nameof(store));
            PasswordHasher = new PasswordHasher();
        }

        protected internal IUserStore<TUser, TKey> Store { get; set; }

        public IPasswordHasher PasswordHasher { get; set; }

        public virtual Task<TUser> FindByIdAsync(TKey userId)
        {
            return Store.FindByIdAsync(userId);
        }

        public virtual Task<TUser> FindByNameAsync(string userName)
        {
            if (userName == null)
                throw new ArgumentNullException(nameof(userName));
            return Store.FindByNameAsync(userName);
        }

        /// <summary>The user of that name when the password matches, else null.</summary>
        public virtual async Task<TUser> FindAsync(string userName, string password)
        {
            TUser user = await FindByNameAsync(userName).ConfigureAwait(false);
            return user != null && await CheckPasswordAsync(user, password).ConfigureAwait(false) ? user : null;
        }

        public virtual async Task<bool> CheckPasswordAsync(TUser user, string password)
        {
            if (user == null)
                return false;
            var passwordStore = Store as IUserPasswordStore<TUser, TKey>
                ?? throw new NotSupportedException("Store does not implement IUserPasswordStore<TUser>.");
            string hash = await passwordStore.GetPasswordHashAsync(user).ConfigureAwait(false);
            return PasswordHasher.VerifyHashedPassword(hash, password) != PasswordVerificationResult.Failed;
        }

        /// <summary>
        /// This stub keeps no disposed flag, so calls after Dispose still go to the disposed store;
        /// Identity's UserManager throws ObjectDisposedException from its methods once it is
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Store?.Dispose();
        }
    }
}
