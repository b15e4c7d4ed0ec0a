/*
 * Keeps the logon credentials for remote, translation memory and termbase servers, and the
 * passwords for local translation memory files, in one process-wide instance. The first
 * GetInstance call runs Load, which fills two in-memory dictionaries from a per-user XML file and
 * decrypts each stored password. The GetCredential overloads return a stored entry or show a logon
 * dialog on the main form's UI thread, and any entry the dialog returns is stored in memory.
 * Nothing reaches disk until Save is called, which rewrites the whole file from the dictionaries.
 */
namespace Garletor.Desktop.Studio.Common {
    public class CredentialProvider : Garletor.ProjectApi.ICredentialProvider {
        /// <summary>
        /// Created on the first GetInstance call; every later call returns this same object, so the
        /// file is read only once per process.
        /// </summary>
        private static CredentialProvider _instance;
        /// <summary>
        /// Keyed by CreateKey's lower-cased server name plus server type; holds both entries loaded
        /// from disk and entries added during the session.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, Garletor.ProjectApi.Credential> _credentials;
        /// <summary>
        /// Keyed by the translation memory file path exactly as it is passed in, so two spellings
        /// of the same path are separate entries.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, TranslationMemoryPasswordRecord> _tmPasswords;
        public static CredentialProvider GetInstance() {
            if (_instance == null) {
                _instance = new CredentialProvider();
            }
            return _instance;
        }
        /// <summary>
        /// Read only by the fallback branch of DecryptPassword; EncryptPassword never uses this key
        /// or the IV below.
        /// </summary>
        private byte[] _tripleDesKey = System.Text.Encoding.ASCII.GetBytes("TRIPLE-DES-KEY-PLACEHOLD");
        private byte[] _tripleDesIV = new byte[] { 8, 7, 6, 5, 4, 3, 2, 1 };
        /// <summary>
        /// Private so that instances come only from GetInstance; loading here means the
        /// dictionaries are never null after construction.
        /// </summary>
        private CredentialProvider() {
            Load();
        }
        /// <summary>
        /// Resets both dictionaries before reading, so a missing file simply leaves the provider
        /// empty.
        /// </summary>
        private void Load() {
            _credentials = new System.Collections.Generic.Dictionary<string, Garletor.ProjectApi.Credential>();
            _tmPasswords = new System.Collections.Generic.Dictionary<string, TranslationMemoryPasswordRecord>();
            if (System.IO.File.Exists(CredentialsFilePath)) {
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities named in
                // the file.
                document.XmlResolver = null;
                try {
                    document.Load(CredentialsFilePath);
                } catch (System.Exception ex) {
                    Logging.DefaultLog.Error(string.Format(StringResources.CredentialProvider_FailedToLoad, ex.Message));
                    return;
                }
                System.Xml.XmlNodeList credentialNodes = document.SelectNodes("/CredentialProvider/Credential");
                foreach (System.Xml.XmlElement credentialElement in credentialNodes) {
                    string key = credentialElement.GetAttribute("key");
                    System.Xml.XmlElement authenticationModeElement = (System.Xml.XmlElement)credentialElement.SelectSingleNode("AuthenticationMode");
                    System.Xml.XmlElement usernameElement = (System.Xml.XmlElement)credentialElement.SelectSingleNode("Username");
                    System.Xml.XmlElement passwordElement = (System.Xml.XmlElement)credentialElement.SelectSingleNode("Password");
                    System.Xml.XmlElement offlineElement = (System.Xml.XmlElement)credentialElement.SelectSingleNode("Offline");
                    // Elements without a key attribute or an AuthenticationMode child are dropped
                    // without a log entry; the checks below log and skip each bad entry, and one
                    // bad entry does not stop the rest.
                    if (key != null && key.Length > 0 && authenticationModeElement != null) {
                        Garletor.ProjectApi.Credential credential = new Garletor.ProjectApi.Credential();
                        // Loaded entries count as persisted, so Save writes them back and
                        // GetCredential returns them without prompting.
                        credential.AllowPersisting = true;
                        try {
                            // Enum.Parse is case-sensitive here and also accepts a numeric string,
                            // and an unknown name throws, which the catch turns into a logged
                            // skip.
                            credential.AuthenticationMode = (Garletor.ProjectApi.AuthenticationMode)System.Enum.Parse(typeof(Garletor.ProjectApi.AuthenticationMode), authenticationModeElement.InnerText);
                        } catch {
                            Logging.DefaultLog.Error(StringResources.CredentialProvider_FailedToLoad_InvalidAuthenticationMode);
                            continue;
                        }
                        // Only Standard mode needs a username and password; every other mode goes
                        // straight to the Offline flag with both left unset.
                        if (credential.AuthenticationMode == Garletor.ProjectApi.AuthenticationMode.Standard) {
                            if (usernameElement == null) {
                                Logging.DefaultLog.Error(StringResources.CredentialProvider_FailedToLoad_MissingUsername);
                                continue;
                            }
                            if (usernameElement.InnerText.Length == 0) {
                                Logging.DefaultLog.Error(StringResources.CredentialProvider_FailedToLoad_EmptyUsername);
                                continue;
                            }
                            if (passwordElement == null) {
                                Logging.DefaultLog.Error(StringResources.CredentialProvider_FailedToLoad_MissingPassword);
                                continue;
                            }
                            credential.Username = usernameElement.InnerText;
                            string encryptedPassword = passwordElement.InnerText;
                            try {
                                // A failed decryption, including a value that is not Base64, drops
                                // the whole entry rather than keeping it with no password.
                                credential.Password = DecryptPassword(encryptedPassword);
                            } catch (System.Exception ex) {
                                Logging.DefaultLog.Error(string.Format(StringResources.CredentialProvider_FailedToLoad_FailedToDecryptPassword, ex.Message));
                                continue;
                            }
                        }
                        if (offlineElement != null) {
                            // Convert.ToBoolean accepts "True" or "False" in any case, which
                            // matches the bool.ToString text that Save writes.
                            credential.Offline = System.Convert.ToBoolean(offlineElement.InnerText);
                        }
                        // The indexer overwrites, so when two elements share a key the later one
                        // in the file wins.
                        _credentials[key] = credential;
                    }
                }
                System.Xml.XmlNodeList tmPasswordNodes = document.SelectNodes("/CredentialProvider/TranslationMemoryPassword");
                foreach (System.Xml.XmlElement tmPasswordElement in tmPasswordNodes) {
                    string path = tmPasswordElement.GetAttribute("path");
                    string encryptedPassword = tmPasswordElement.InnerText;
                    string password = null;
                    try {
                        password = DecryptPassword(encryptedPassword);
                    } catch (System.Exception ex) {
                        Logging.DefaultLog.Error(string.Format(StringResources.CredentialProvider_FailedToLoad_FailedToDecryptPassword, ex.Message));
                        continue;
                    }
                    // Entries read from disk are marked as remembered, so the next Save writes
                    // them out again.
                    _tmPasswords[path] = new TranslationMemoryPasswordRecord(password, true);
                }
            }
        }
        public void Save() {
            // File.Create truncates any existing file, so the file ends up holding exactly the
            // in-memory entries that pass the filters below.
            using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(System.IO.File.Create(CredentialsFilePath), System.Text.Encoding.UTF8)) {
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement("CredentialProvider");
                foreach (string key in _credentials.Keys) {
                    Garletor.ProjectApi.Credential credential = _credentials[key];
                    // Credentials added with AllowPersisting false live only for this session and
                    // are left out of the file.
                    if (credential.AllowPersisting) {
                        writer.WriteStartElement("Credential");
                        writer.WriteAttributeString("key", key);
                        writer.WriteElementString("AuthenticationMode", credential.AuthenticationMode.ToString());
                        // Any mode other than Windows writes a username and password, but Load
                        // reads them back only for Standard mode.
                        if (credential.AuthenticationMode != Garletor.ProjectApi.AuthenticationMode.Windows) {
                            writer.WriteElementString("Username", credential.Username);
                            writer.WriteElementString("Password", EncryptPassword(credential.Password));
                        }
                        // Written even when false, as "True" or "False", which Load parses with
                        // Convert.ToBoolean.
                        writer.WriteElementString("Offline", credential.Offline.ToString());
                        writer.WriteEndElement();
                    }
                }
                foreach (string path in _tmPasswords.Keys) {
                    TranslationMemoryPasswordRecord record = _tmPasswords[path];
                    // Only records whose RememberPassword is set are written; the rest stay in
                    // memory until the process ends.
                    if (record.RememberPassword) {
                        writer.WriteStartElement("TranslationMemoryPassword");
                        writer.WriteAttributeString("path", path);
                        writer.WriteString(EncryptPassword(record.Password));
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }
        /// <summary>
        /// Protects the UTF-8 bytes with DPAPI under the current user's scope, so only the same
        /// Windows user can unprotect the result. The Base64 step turns the binary blob into text
        /// that fits in an XML element.
        /// </summary>
        private string EncryptPassword(string password) {
            byte[] passwordBytes = System.Text.Encoding.UTF8.GetBytes(password);
            byte[] protectedBytes = System.Security.Cryptography.ProtectedData.Protect(passwordBytes, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
            return System.Convert.ToBase64String(protectedBytes);
        }
        /// <summary>
        /// Tries DPAPI first and falls back to Triple DES only when Unprotect throws
        /// CryptographicException. A FormatException from invalid Base64 is thrown before the try,
        /// so it reaches the caller, whose catch in Load logs it.
        /// </summary>
        private string DecryptPassword(string base64EncryptedPassword) {
            byte[] encryptedBytes = System.Convert.FromBase64String(base64EncryptedPassword);
            try {
                byte[] unprotectedBytes = System.Security.Cryptography.ProtectedData.Unprotect(encryptedBytes, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
                return System.Text.Encoding.UTF8.GetString(unprotectedBytes);
            } catch (System.Security.Cryptography.CryptographicException) {
                // Entries written by earlier versions use Triple DES; read them below.
            }
            // Uses the algorithm's default mode and padding, with the fixed key and IV fields
            // above.
            System.Security.Cryptography.TripleDES tripleDes = System.Security.Cryptography.TripleDES.Create();
            System.Security.Cryptography.ICryptoTransform decryptor = tripleDes.CreateDecryptor(_tripleDesKey, _tripleDesIV);
            System.IO.MemoryStream input = new System.IO.MemoryStream(encryptedBytes);
            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(input, decryptor, System.Security.Cryptography.CryptoStreamMode.Read);
            // The four-byte buffer only sets the read chunk size; every chunk is appended to the
            // output stream, so the result is the full decrypted text.
            byte[] buffer = new byte[4];
            int bytesRead;
            System.IO.MemoryStream output = new System.IO.MemoryStream();
            while ((bytesRead = cryptoStream.Read(buffer, 0, buffer.Length)) > 0) {
                output.Write(buffer, 0, bytesRead);
            }
            cryptoStream.Close();
            // Closing the stream has already processed the final block and removed the padding;
            // corrupt input throws CryptographicException here, which propagates to Load's catch.
            return System.Text.Encoding.UTF8.GetString(output.ToArray());
        }
        /// <summary>
        /// LocalUserAppDataPath is a per-user, per-application folder, so each Windows user has a
        /// separate file.
        /// </summary>
        private string CredentialsFilePath {
            get {
                return System.IO.Path.Combine(System.Windows.Forms.Application.LocalUserAppDataPath, "credentials.xml");
            }
        }
        /// <summary>
        /// Overwrites any entry with the same key, and changes memory only; Save must run for the
        /// change to reach the file.
        /// </summary>
        internal void AddCredential(string server, Garletor.ProjectApi.ServerType serverType, Garletor.ProjectApi.Credential credential) {
            string key = CreateKey(server, serverType);
            _credentials[key] = credential;
        }
        /// <summary>
        /// Removing a missing key is a no-op, so callers need not check first.
        /// </summary>
        private void ResetCredential(string server, Garletor.ProjectApi.ServerType serverType) {
            string key = CreateKey(server, serverType);
            _credentials.Remove(key);
        }
        /// <summary>
        /// Returns null when there is no entry for the server and type.
        /// </summary>
        public Garletor.ProjectApi.Credential GetStoredCredential(string server, Garletor.ProjectApi.ServerType serverType) {
            string key = CreateKey(server, serverType);
            if (_credentials.ContainsKey(key)) {
                return _credentials[key];
            }
            return null;
        }
        /// <summary>
        /// Lower-casing makes server matching case-insensitive: server "MyServer" with a type whose
        /// ToString is "Remote" gives "myserver_Remote", the same as "MYSERVER". A null server
        /// throws NullReferenceException.
        /// </summary>
        private string CreateKey(string server, Garletor.ProjectApi.ServerType serverType) {
            return server.ToLower() + "_" + serverType.ToString();
        }
        /// <summary>
        /// Looks up the default connection profile's server and type, and falls back to the logon
        /// dialog, which may throw LogonCanceledException.
        /// </summary>
        public Garletor.ProjectApi.Credential GetCredential(Garletor.ProjectApi.IRemoteServer server) {
            Garletor.ProjectApi.Credential credential = GetStoredCredential(server.DefaultServerConnectionProfile.Server, server.DefaultServerConnectionProfile.Type);
            // && binds tighter than ||, so this prompts when nothing is stored, or when the entry
            // is session-only and has no password; an entry loaded from disk never prompts.
            if (credential == null || !credential.AllowPersisting && credential.Password == null) {
                return ShowSynergyServerLogonDialog(server, credential);
            }
            return credential;
        }
        public Garletor.ProjectApi.Credential GetCredential(Garletor.ProjectApi.ITranslationMemoryServer server) {
            Garletor.ProjectApi.Credential credential = GetStoredCredential(server.DefaultServerConnectionProfile.Server, server.DefaultServerConnectionProfile.Type);
            // The extra Standard check lets a session-only entry in another mode, such as Windows,
            // pass without a password.
            if (credential == null || !credential.AllowPersisting && credential.AuthenticationMode == Garletor.ProjectApi.AuthenticationMode.Standard && credential.Password == null) {
                return ShowTranslationMemoryServerLogonDialog(server, credential);
            }
            return credential;
        }
        public void ResetCredential(Garletor.ProjectApi.IRemoteServer server) {
            ResetCredential(server.DefaultServerConnectionProfile.Server, server.DefaultServerConnectionProfile.Type);
        }
        public void ResetCredential(Garletor.ProjectApi.ITranslationMemoryServer server) {
            ResetCredential(server.DefaultServerConnectionProfile.Server, server.DefaultServerConnectionProfile.Type);
        }
        private Garletor.ProjectApi.Credential ShowSynergyServerLogonDialog(Garletor.ProjectApi.IRemoteServer server, Garletor.ProjectApi.Credential credential) {
            return (Garletor.ProjectApi.Credential)InvokeOnMainForm(new ShowSynergyServerLogonDialogDelegate(ShowSynergyServerLogonDialogImpl), new object[] { server, credential });
        }
        /// <summary>
        /// Control.Invoke runs the delegate on the main form's UI thread and blocks the calling
        /// thread until the dialog closes, returning the delegate's result as object.
        /// </summary>
        private static object InvokeOnMainForm(System.Delegate method, object[] args) {
            try {
                return AppUtil.MainForm.Invoke(method, args);
            }
            catch (System.Reflection.TargetInvocationException ex) {
                // Mono's Invoke wraps the dialog's own exception (such as LogonCanceledException),
                // which callers catch by its type; .NET's throws it as it is.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                // C# cannot see that Throw never returns, so this statement is needed for every
                // path of the catch to end.
                throw;
            }
        }
        /// <summary>
        /// Runs on the UI thread. It returns the dialog's credential and stores it under the
        /// profile chosen in the dialog, or throws LogonCanceledException if the dialog is closed
        /// any other way than OK.
        /// </summary>
        private Garletor.ProjectApi.Credential ShowSynergyServerLogonDialogImpl(Garletor.ProjectApi.IRemoteServer server, Garletor.ProjectApi.Credential credential) {
            using (LogonDialog dialog = new LogonDialog()) {
                // Name is read through IServer because IRemoteServer is used here only for its
                // profile properties.
                dialog.Text = string.Format(StringResources.SynergyServerLogonDialog_Title, ((Garletor.ProjectApi.IServer)server).Name);
                dialog.AllowOfflineConnection = true;
                dialog.ServerConnectionProfiles = server.ServerConnectionProfiles;
                dialog.DefaultServerConnectionProfile = server.DefaultServerConnectionProfile;
                if (credential != null) {
                    // Prefills the dialog with the stored entry so the user edits it rather than
                    // starting from blank fields.
                    dialog.Credential = credential;
                }
                if (dialog.ShowDialog(GetOwner()) == System.Windows.Forms.DialogResult.OK) {
                    credential = dialog.Credential;
                    // The server's default profile is updated before AddCredential, so the
                    // credential is stored under the key of the profile the user actually picked.
                    if (dialog.DefaultServerConnectionProfile != server.DefaultServerConnectionProfile) {
                        server.DefaultServerConnectionProfile = dialog.DefaultServerConnectionProfile;
                    }
                    AddCredential(server.DefaultServerConnectionProfile.Server, server.DefaultServerConnectionProfile.Type, dialog.Credential);
                    return credential;
                }
                throw new Garletor.ProjectApi.LogonCanceledException();
            }
        }
        private Garletor.ProjectApi.Credential ShowTranslationMemoryServerLogonDialog(Garletor.ProjectApi.ITranslationMemoryServer server, Garletor.ProjectApi.Credential credential) {
            return (Garletor.ProjectApi.Credential)InvokeOnMainForm(new ShowTranslationMemoryServerLogonDialogDelegate(ShowTranslationMemoryServerLogonDialogImpl), new object[] { server, credential });
        }
        private Garletor.ProjectApi.Credential ShowTranslationMemoryServerLogonDialogImpl(Garletor.ProjectApi.ITranslationMemoryServer server, Garletor.ProjectApi.Credential credential) {
            using (LogonDialog dialog = new LogonDialog()) {
                dialog.Text = string.Format(StringResources.TranslationMemoryServerLogonDialog_Title, server.Name);
                // Translation memory servers are not offered an offline connection, unlike the
                // remote server dialog above.
                dialog.AllowOfflineConnection = false;
                dialog.ServerConnectionProfiles = server.ServerConnectionProfiles;
                dialog.DefaultServerConnectionProfile = server.DefaultServerConnectionProfile;
                if (credential != null) {
                    dialog.Credential = credential;
                }
                if (dialog.ShowDialog(GetOwner()) == System.Windows.Forms.DialogResult.OK) {
                    credential = dialog.Credential;
                    if (dialog.DefaultServerConnectionProfile != server.DefaultServerConnectionProfile) {
                        server.DefaultServerConnectionProfile = dialog.DefaultServerConnectionProfile;
                    }
                    AddCredential(server.DefaultServerConnectionProfile.Server, server.DefaultServerConnectionProfile.Type, dialog.Credential);
                    return credential;
                }
                throw new Garletor.ProjectApi.LogonCanceledException();
            }
        }
        private Garletor.ProjectApi.Credential ShowMultiTermServerLogonDialog(Garletor.ProjectApi.ITermbaseServer server, Garletor.ProjectApi.Credential credentials) {
            // Marshals the termbase dialog onto the main form's UI thread with Control.Invoke,
            // blocking until it closes.
            return (Garletor.ProjectApi.Credential)AppUtil.MainForm.Invoke(new ShowMultiTermServerLogonDialogDelegate(ShowMultiTermServerLogonDialogImpl), new object[] { server, credentials });
        }
        private Garletor.ProjectApi.Credential ShowMultiTermServerLogonDialogImpl(Garletor.ProjectApi.ITermbaseServer server, Garletor.ProjectApi.Credential credentials) {
            using (MultiTermLogonDialog dialog = new MultiTermLogonDialog()) {
                dialog.ConnectionProfiles = server.Profiles;
                dialog.DefaultConnectionProfile = server.DefaultProfile;
                if (credentials != null) {
                    dialog.Credentials = credentials;
                }
                // Any result other than OK is treated as a cancel, before the dialog's credentials
                // are read.
                if (dialog.ShowDialog(GetOwner()) != System.Windows.Forms.DialogResult.OK) {
                    throw new Garletor.ProjectApi.LogonCanceledException();
                }
                credentials = dialog.Credentials;
                if (dialog.DefaultConnectionProfile != server.DefaultProfile) {
                    server.DefaultProfile = dialog.DefaultConnectionProfile;
                }
                // Uses the possibly updated default profile, so the stored key matches the profile
                // selected in the dialog.
                AddCredential(server.DefaultProfile.Server, server.DefaultProfile.Type, dialog.Credentials);
                return credentials;
            }
        }
        /// <summary>
        /// Parents dialogs on whichever form has focus, so they open above it; if the application
        /// has no active form, the main form is used.
        /// </summary>
        private System.Windows.Forms.IWin32Window GetOwner() {
            System.Windows.Forms.Form activeForm = System.Windows.Forms.Form.ActiveForm;
            if (activeForm == null) {
                return AppUtil.MainForm;
            }
            return activeForm;
        }
        /// <summary>
        /// Returns the dialog's UserId however the dialog was closed, so the value on cancel is
        /// whatever the dialog holds.
        /// </summary>
        public string GetTranslationMemoryUserId() {
            return (string)AppUtil.MainForm.Invoke(new ShowTranslationMemoryUserIdDialogDelegate(ShowTranslationMemoryUserIdDialog));
        }
        private string ShowTranslationMemoryUserIdDialog() {
            using (TranslationMemoryUserIdDialog dialog = new TranslationMemoryUserIdDialog()) {
                dialog.ShowDialog(GetOwner());
                return dialog.UserId;
            }
        }
        /// <summary>
        /// A cached password, remembered or not, is returned without prompting; otherwise the user
        /// is asked on the UI thread.
        /// </summary>
        public string GetLocalTranslationMemoryPassword(string tmFilePath) {
            TranslationMemoryPasswordRecord record;
            if (_tmPasswords.TryGetValue(tmFilePath, out record)) {
                return record.Password;
            }
            // The second slot fills the dialog's ref parameter, so the remember option starts
            // checked, and the choice the user makes is read back from this slot after Invoke.
            object[] dialogArguments = new object[] { tmFilePath, true };
            string password = (string)AppUtil.MainForm.Invoke(new ShowTranslationMemoryPasswordDialogDelegate(ShowTranslationMemoryPasswordDialog), dialogArguments);
            // A cancelled dialog gives null and caches nothing, so the next call prompts again.
            if (password != null) {
                _tmPasswords[tmFilePath] = new TranslationMemoryPasswordRecord(password, (bool)dialogArguments[1]);
            }
            return password;
        }
        private string ShowTranslationMemoryPasswordDialog(string tmFilePath, ref bool rememberPassword) {
            using (TranslationMemoryPasswordDialog dialog = new TranslationMemoryPasswordDialog()) {
                dialog.TranslationMemoryFilePath = tmFilePath;
                dialog.RememberPassword = rememberPassword;
                // The password is taken only on OK, while the remember choice is copied back on
                // any result.
                string password = dialog.ShowDialog(GetOwner()) == System.Windows.Forms.DialogResult.OK ? dialog.Password : null;
                rememberPassword = dialog.RememberPassword;
                return password;
            }
        }
        /// <summary>
        /// Never prompts; it returns null whenever the path has no cached record.
        /// </summary>
        public string GetCachedLocalTranslationMemoryPassword(string tmFilePath) {
            TranslationMemoryPasswordRecord record;
            _tmPasswords.TryGetValue(tmFilePath, out record);
            if (record == null) {
                return null;
            }
            return record.Password;
        }
        public void SetCachedLocalTranslationMemoryPassword(string tmFilePath, string password, bool rememberPassword) {
            // A null or empty password removes the record instead of caching it.
            if (password == null || password == "") {
                ResetLocalTranslationMemoryPassword(tmFilePath);
                return;
            }
            // Replaces any earlier record for the path, including its remember flag.
            _tmPasswords[tmFilePath] = new TranslationMemoryPasswordRecord(password, rememberPassword);
        }
        public void ResetLocalTranslationMemoryPassword(string tmFilePath) {
            if (_tmPasswords.ContainsKey(tmFilePath)) {
                _tmPasswords.Remove(tmFilePath);
            }
        }
        /// <summary>
        /// Same rule as the remote server overload, using the termbase server's DefaultProfile.
        /// </summary>
        public Garletor.ProjectApi.Credential GetCredential(Garletor.ProjectApi.ITermbaseServer server) {
            Garletor.ProjectApi.Credential credential = GetStoredCredential(server.DefaultProfile.Server, server.DefaultProfile.Type);
            if (credential == null || !credential.AllowPersisting && credential.Password == null) {
                return ShowMultiTermServerLogonDialog(server, credential);
            }
            return credential;
        }
        public void SetCredential(Garletor.ProjectApi.ITermbaseServer server, Garletor.ProjectApi.Credential credentials) {
            // Stored in memory only; whether Save later writes it depends on the credential's
            // AllowPersisting.
            AddCredential(server.DefaultProfile.Server, server.DefaultProfile.Type, credentials);
        }
        public void ResetCredential(Garletor.ProjectApi.ITermbaseServer server) {
            ResetCredential(server.DefaultProfile.Server, server.DefaultProfile.Type);
        }
        /// <summary>
        /// A mutable password entry; RememberPassword alone decides whether Save writes it to the
        /// credentials file.
        /// </summary>
        private class TranslationMemoryPasswordRecord {
            private string _password;
            private bool _rememberPassword;
            public TranslationMemoryPasswordRecord(string password, bool rememberPassword) {
                _password = password;
                _rememberPassword = rememberPassword;
            }
            public string Password {
                get {
                    return _password;
                }
                set {
                    _password = value;
                }
            }
            public bool RememberPassword {
                get {
                    return _rememberPassword;
                }
                set {
                    _rememberPassword = value;
                }
            }
        }
        /// <summary>
        /// Control.Invoke takes an untyped Delegate, so each dialog method needs a matching
        /// delegate type to be marshaled.
        /// </summary>
        private delegate Garletor.ProjectApi.Credential ShowMultiTermServerLogonDialogDelegate(Garletor.ProjectApi.ITermbaseServer server, Garletor.ProjectApi.Credential credentials);
        private delegate Garletor.ProjectApi.Credential ShowSynergyServerLogonDialogDelegate(Garletor.ProjectApi.IRemoteServer server, Garletor.ProjectApi.Credential credential);
        /// <summary>
        /// The ref parameter lets the dialog return the remember choice through the Invoke argument
        /// array.
        /// </summary>
        private delegate string ShowTranslationMemoryPasswordDialogDelegate(string tmFilePath, ref bool rememberPassword);
        private delegate Garletor.ProjectApi.Credential ShowTranslationMemoryServerLogonDialogDelegate(Garletor.ProjectApi.ITranslationMemoryServer server, Garletor.ProjectApi.Credential credential);
        private delegate string ShowTranslationMemoryUserIdDialogDelegate();
    }
}
