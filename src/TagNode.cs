namespace Notes_Keeper
{
    /// <summary>
    /// The tag of every tree node and grid row: the item's id in the note table, its type
    /// ("folder", "file" or ""), its icon file in Icons_Folder and whether it has a password (1).
    /// </summary>
    public class TagNode
    {
        public TagNode(long id, string fileType, string icon, int passwordProtected)
        {
            Id = id;
            FileType = fileType;
            Icon = icon;
            PasswordProtected = passwordProtected;
        }

        public long Id { get; }
        public string FileType { get; }
        public string Icon { get; set; }
        public int PasswordProtected { get; set; }
        public bool isPasswordProtected => PasswordProtected == 1;
    }
}
