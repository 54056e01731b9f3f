/*
 * Adds two DbContext helpers. ClearDbSet marks every row of a set for deletion, taking effect at
 * the next SaveChanges. MigrateAndSetAutodetectChanges runs no migrations: it only turns
 * journaling off, ensures the schema exists and optionally saves.
 */
using Microsoft.EntityFrameworkCore;
namespace FENTATIA.DataAccess
{
    public static class Extensions
    {
        public static void ClearDbSet<T>(this DbSet<T> dbSet) where T : class
        {
            dbSet.RemoveRange(dbSet);
        }

        public static void MigrateAndSetAutodetectChanges(this DbContext ctx, bool saveChangesAfterMigrate = false, bool autoDetectChangesEnabled = false)
        {
            ctx.ChangeTracker.AutoDetectChangesEnabled = autoDetectChangesEnabled;

            ctx.Database.ExecuteSqlRaw("PRAGMA journal_mode=OFF;");
            ctx.Database.EnsureCreated();

            if (saveChangesAfterMigrate)
                ctx.SaveChanges();
        }
    }
}
