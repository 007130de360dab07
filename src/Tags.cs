/*
 * Reads the tags column of every note that has tags, splits each value into single tags and
 * returns each tag once.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace Notes_Keeper
{
    static class Tags
    {
        /// <summary>
        /// Every distinct tag stored in note.tags, where a note's tags are kept as ";tag1;;tag2;".
        /// </summary>
        public static IEnumerable<string> GetTags()
        {
            var tags = new List<string>();
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand("select tags from note where tags <> ''", m_dbConnection))
                    using (SQLiteDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                            tags.AddRange(dr["tags"].ToString().Split(new[] { ';', Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
            }
            catch (Exception ex)
            {
                // On a failure the error is logged, and the tags read up to that point are still
                // returned.
                Error.Log(ex, "Failed to get the tags");
            }
            // The default comparer is case-sensitive, so "Work" and "work" are both kept.
            return tags.Distinct();
        }
    }
}
