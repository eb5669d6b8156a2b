/*
 * Entity Framework context for a SQLite file named PLU.sqlite, resolved against the process
 * working directory, exposing the scale, log and parse-configuration tables.
 */
using Microsoft.EntityFrameworkCore;
using VelbeVo.Models;

namespace VelbeVo.Data;

public class SQLiteDBContext : DbContext
{
    public DbSet<Scales> Scales { get; set; }
    public DbSet<Loger> Loger { get; set; }
    public DbSet<ParseConfiguration> ParseExcelConfiguration { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        var connectionString = "Filename=PLU.sqlite";
        optionsBuilder.UseSqlite(connectionString);
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        // The default parse configurations are seeded through the model, so migrations insert
        // them.
        modelBuilder.Entity<ParseConfiguration>()
            .HasData(ParseConfiguration.GetDefaultValues());
    }

    public static SQLiteDBContext GetContext()
    {
        var context = new SQLiteDBContext();
        // Migrate creates or upgrades the database before the context is returned.
        context.Database.Migrate();
        return context;
    }
}
