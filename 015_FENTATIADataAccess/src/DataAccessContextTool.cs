/*
 * Builds SQLite connection strings for tool settings databases, each a SettingsDb.sqlite in its
 * own subfolder. The subfolders sit under the local application data folder on Windows and under a
 * relative tmpdb folder elsewhere, and the EF Core side always opens the IxritorSxWeb subfolder.
 * The profile merge uses plain SQLite commands: CloneProfile reads the DataType 13 JSON row from
 * the source and destination subfolders through EstraiProfiliJsonDB, joins their profile lists in
 * MergeProfiliJson, writes the result back to the destination row, then renames the source folder.
 * Subfolder names, not full paths, pass between these methods.
 */
using Microsoft.EntityFrameworkCore;
using System.Data.SQLite;
using System;
using System.IO;
using FENTATIA.DataAccess.Models.DbTool;
using Newtonsoft.Json.Linq;

namespace FENTATIA.DataAccess
{
    /// <summary>
    /// EF Core context for the tool settings database in the IxritorSxWeb subfolder; it can also
    /// merge saved profiles from another tool database into it.
    /// </summary>
    public class DataAccessContextTool : DbContext
    {
        public DataAccessContextTool()
        { }
        /// <summary>
        /// Returns "" unless both inputs are non-empty. Otherwise it appends to the second
        /// document's pro.Profiles.$values array every item of the first whose Name is neither USB
        /// nor P2P ETH, and returns the second document's text. Example: source profiles A and USB
        /// with destination profile B give B, A. Names already in the destination are not checked,
        /// so a shared name ends up twice. JSON without that path throws, and CloneProfile does not
        /// catch it.
        /// </summary>
        private string MergeProfiliJson(string json1, string json2)
        {
            string rt = "";
            if (json1 != "" && json2 !="")
            {
                JObject jsonObj = JObject.Parse(json1);
                JObject jsonObj2 = JObject.Parse(json2);
                JArray jsonArray = (JArray)jsonObj["pro"]["Profiles"]["$values"];
                JArray jsonArray2 = (JArray)jsonObj2["pro"]["Profiles"]["$values"];

                string[] usbRemovable = {"USB", "P2P ETH"};

                foreach (var item in jsonArray)
                {
                    string itemName = item["Name"].ToString();

                    if (Array.IndexOf(usbRemovable, itemName)==-1)
                    {
                        jsonArray2.Add(item);
                    }
                }
                jsonObj2["pro"]["Profiles"]["$values"] = jsonArray2;
                rt = jsonObj2.ToString();
            }
            return rt;
        }

        //estrae da campo json di db se esiste caso esso è sorgente di copia dati
        private string EstraiProfiliJsonDB(string sourceDb)
        {
            // Opens the subfolder's SettingsDb.sqlite and returns DataJson from DbTools rows with
            // DataType 13. With several such rows the last one read wins, and with none the result
            // is "". Any exception, such as a missing table, is printed and swallowed, also giving
            // "". Because GetConnectionString creates the subfolder, callers test for the folder
            // first.
            string sourceConnectionString = GetConnectionString(sourceDb);
            string sourceTableName = "DbTools";
            string lastJsonValue = "";

            try
            {
                using (SQLiteConnection sourceConnection = new SQLiteConnection(sourceConnectionString))
                {
                    sourceConnection.Open();

                    using (SQLiteCommand selectCommand = new SQLiteCommand($"SELECT DataJson FROM {sourceTableName} WHERE DataType = 13;", sourceConnection))
                    {
                        using (SQLiteDataReader reader = selectCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                lastJsonValue = reader["DataJson"].ToString();
                            }
                        }
                    }

                    sourceConnection.Close();
                    sourceConnection.Dispose();
                }

                // Printed whenever no exception occurred, even if no row matched.
                Console.WriteLine("Dati copiati con successo!");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Si è verificato un errore: " + ex.Message);
            }

            return lastJsonValue;
        }

        //metodo per rigenominare directory in caso di errore di clonazione
        private void RenameDirectory(string originalPath, string newName)
        {
            // Verifica se la directory originale esiste
            if (!Directory.Exists(originalPath))
            {
                // The rename stays within the parent folder, e.g. ...\IxritorSxWeb to
                // ...\bck_IxritorSxWeb. This exception and the one below are not caught in
                // CloneProfile, so they reach its caller.
                throw new DirectoryNotFoundException($"La directory '{originalPath}' non esiste.");
            }

            // Crea il nuovo percorso della directory con il nuovo nome
            string newPath = Path.Combine(Path.GetDirectoryName(originalPath), newName);

            // Verifica se la directory di destinazione esiste già
            if (Directory.Exists(newPath))
            {
                throw new IOException($"La directory '{newPath}' esiste già.");
            }

            // Rinomina la directory
            Directory.Move(originalPath, newPath);
        }

        //metodo per clonare il profilo nel database di destinazione 
        private void CloneProfile(string sourceDb, string destinationDb)
        {
            // GetLocalTmpDir only builds the path, so checking existence here creates nothing;
            // reading a database would create its folder, which is why each check comes before its
            // read. A missing source folder is blanked so the final rename is skipped.
            string tmpDirDiDestinazione = GetLocalTmpDir(destinationDb);
            string tmpDirDiSorgente = GetLocalTmpDir(sourceDb);

            string destinationTableName = "DbTools";

            string tmpSource = "";
            string tmpDest = "";

            //controllo se esiste ancora directory del profilo sorgente da clonare
            if (Directory.Exists(tmpDirDiSorgente))
            {
                tmpSource = EstraiProfiliJsonDB(sourceDb);
            }
            else
            {
                tmpDirDiSorgente = "";
            }

            //controllo se directory del database di destinazione esiste
            if (Directory.Exists(tmpDirDiDestinazione))
            {
                tmpDest = EstraiProfiliJsonDB(destinationDb);
            }

            //effettuo il merge solo se presente nel db di sorgente e di destinazione
            string jsonData = MergeProfiliJson(tmpSource, tmpDest);

            // All three must be non-empty, so a failed read on either side or a skipped merge
            // leaves the destination untouched.
            if (tmpSource != "" && tmpDest != "" && jsonData !="")
            {
                // costruzione della stringa di connessione al database
                string destinationConnectionString = GetConnectionString(destinationDb);

                try
                {
                    using (SQLiteConnection destinationConnection = new SQLiteConnection(destinationConnectionString))
                    {
                        destinationConnection.Open();

                        using (SQLiteCommand updateCommand = new SQLiteCommand($"UPDATE {destinationTableName} SET DataJson = @NewValue WHERE DataType = @KeyValue;", destinationConnection))
                        {
                            updateCommand.Parameters.AddWithValue("@NewValue", jsonData);
                            // Same DataType key the reads select.
                            updateCommand.Parameters.AddWithValue("@KeyValue", 13);

                            int rowsAffected = updateCommand.ExecuteNonQuery();

                            if (rowsAffected > 0)
                            {
                                Console.WriteLine("Colonna aggiornata con successo per la riga con.");
                            }
                            else
                            {
                                Console.WriteLine("Nessuna riga trovata.");
                            }
                        }
                    }
                    Console.WriteLine("Dati copiati con successo!");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Si è verificato un errore: " + ex.Message);
                }
            }

            // The source folder is renamed whenever it held profile JSON, even if the merge or
            // update failed. It throws if bck_IxritorSxWeb already exists.
            if (tmpSource != "" &&  tmpDirDiSorgente != "")
            {
                RenameDirectory(tmpDirDiSorgente, "bck_IxritorSxWeb");
            }
        }

        /// <summary>
        /// Always opens the IxritorSxWeb subfolder. Sensitive data logging puts parameter values in
        /// logs. NoTrackingWithIdentityResolution returns untracked entities while still sharing
        /// one instance per key within a query, so edited entities must be attached or updated
        /// explicitly before SaveChanges persists them.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.EnableSensitiveDataLogging(true)
                          .UseSqlite(GetConnectionString("IxritorSxWeb"), options =>
                options.MigrationsAssembly(System.Reflection.Assembly.GetExecutingAssembly().FullName))
                .UseQueryTrackingBehavior(QueryTrackingBehavior.NoTrackingWithIdentityResolution);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ApplyConfiguration(new DbToolConfiguration());
        }

        public virtual DbSet<DbTool> ToolData { get; set; }

        /// <summary>
        /// Chooses the home folder by platform, with the relative tmpdb resolving against the
        /// working directory. It then creates subDir under the home folder if missing and points at
        /// SettingsDb.sqlite there. Example on Windows: subDir IxritorSxWeb gives the local
        /// application data folder plus IxritorSxWeb\SettingsDb.sqlite, with pooling off.
        /// </summary>
        static string GetConnectionString(string subDir)
        {
            string homeDir = @"tmpdb";
            string connectionStringFormat = @"data source={0};;Pooling=false";
            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                homeDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            else
            {
                //linux o mac
                homeDir = @"tmpdb";
            }

            DirectoryInfo pathInfo = new DirectoryInfo(homeDir);
            string dbPath = (System.IO.Path.Combine(pathInfo.CreateSubdirectory(subDir).FullName, "SettingsDb.sqlite"));
            return string.Format(connectionStringFormat, dbPath);
        }

        /// <summary>
        /// Makes the same home folder choice as GetConnectionString, but returns home plus a
        /// backslash plus subDir as text without creating any directory.
        /// </summary>
        static string GetLocalTmpDir(string subDir)
        {
            string homeDir = @"tmpdb";
            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                homeDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            else
            {
                //linux o mac
                homeDir = @"tmpdb";
            }
            DirectoryInfo pathInfo = new DirectoryInfo(homeDir);

            return pathInfo.FullName.ToString() + "\\" + subDir;
        }
    }
}
