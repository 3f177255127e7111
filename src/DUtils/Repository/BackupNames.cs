/*
 * Constant names for the backup base file, the relative backup folder, and the Access and MariaDB
 * backups.
 */
namespace DUtils.Repository
{
    public class BackupNames
    {
        public const string BackupFilename = "backupAll";

        public const string RelativeBackupPath = "backup";
        public const string AccessBackupname = "backupAcces";
        public const string MariaDbBackup = "backupMariaDb";

    }


}
