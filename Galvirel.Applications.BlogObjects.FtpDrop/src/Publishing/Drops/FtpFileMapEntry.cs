using System;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops {
    /// <summary>
    /// A value type, so assignment and indexer reads hand out copies; setting a property on a copy
    /// leaves the stored entry unchanged.
    /// </summary>
    public struct FtpFileMapEntry {
        private string _local;
        private string _remote;
        private string _ftpAction;

        /// <summary>
        /// The Constructor.
        /// </summary>
        /// <param name="localFile">The local file name and path.</param>
        /// <param name="remoteFile">The remote file name and path.</param>
        public FtpFileMapEntry(string localFile, string remoteFile) {
            _local = localFile;
            _remote = remoteFile;
            // Entries built without an action default to "put", an upload.
            _ftpAction = "put";
        }
        public FtpFileMapEntry(string localFile, string remoteFile, string ftpAction) {
            _local = localFile;
            _remote = remoteFile;
            _ftpAction = ftpAction;
        }

        /// <summary>
        /// The Local File Name for this mapping.
        /// </summary>
        public string Local {
            get { return _local; }
            set { _local = value; }
        }

        /// <summary>
        /// Just the file name of the local file.
        /// </summary>
        public string LocalName {
            get { return MiscUtil.GetFileName(_local, false); }
            // Always joins with a backslash, even when the directory came from a path using
            // forward slashes.
            set { _local = MiscUtil.GetFileDir(_local) + "\\" + value; }
        }

        /// <summary>
        /// Just the directory part of the local path name.
        /// </summary>
        public string LocalDir {
            get { return MiscUtil.GetFileDir(_local); }
            set {
                // Adds a backslash only when the new directory has no trailing separator of either
                // kind, so "C:\web" and "C:\web\" give the same path.
                if(!value.EndsWith("\\") && !value.EndsWith("/"))
                    value += "\\";
                
                _local = value + MiscUtil.GetFileName(_local);
            }
        }
        /// <summary>
        /// The Remote File Name.
        /// </summary>
        public string Remote {
            get { return _remote; }
            set { _remote = value; }
        }

        /// <summary>
        /// Just the file name of the remote file.
        /// </summary>
        public string RemoteName {
            get { return MiscUtil.GetFileName(_remote, false); }
            // The remote side always joins with a forward slash, as FTP paths expect.
            set { _remote = MiscUtil.GetFileDir(_remote) + "/" +
                    value;
            }
        }

        /// <summary>
        /// The directory part of the remote path name.
        /// </summary>
        public string RemoteDir
        {
            get { return MiscUtil.GetFileDir(_remote); }
            set {
                // Accepts either separator already present; if none, appends "/" so "site/blog"
                // becomes "site/blog/".
                if(!value.EndsWith("\\") && !value.EndsWith("/"))
                    value += "/";

                _remote = value + MiscUtil.GetFileName(_remote);
            }
        }

        public string FtpAction
        {
            get {return _ftpAction;}
            set {_ftpAction = value;}
        }

        /// <summary>
        /// Copies both paths but swaps in the given action, leaving this entry untouched.
        /// </summary>
        public FtpFileMapEntry Clone(string ftpAction) {
            return new FtpFileMapEntry(Local, Remote, ftpAction);
        }
        public FtpFileMapEntry Clone() {

            return new FtpFileMapEntry(Local, Remote, FtpAction);
        }
    }
}
