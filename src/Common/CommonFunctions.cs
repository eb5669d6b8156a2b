/*
 * Thin write helpers over the SQLite context: each method builds or takes one entity, adds or
 * updates it in the matching table and saves at once, so every call is its own database commit.
 */
using System;
using VelbeVo.Data;
using VelbeVo.Models;

namespace VelbeVo.Common;

public class CommonFunctions(SQLiteDBContext context)
{
    private readonly SQLiteDBContext _context = context;

    public void LogAction(string action, string errName, string fileName, string additionalInfo)
    {
        var log = new Loger
        {
            LogedAction = action,
            ErrorName = errName,
            AdditionalInfo = additionalInfo,
            FileName = fileName,
            DateCreated = DateTime.Now
        };
        _context.Loger.Add(log);
        _context.SaveChanges();
    }

    public void SaveScale(string ip, string model, string comments)
    {
        {
            var scales = new Scales()
            {
                IP = ip,
                Model = model,
                Comments = comments
            };
            _context.Scales.Add(scales);
            _context.SaveChanges();
        }
    }


    /// <summary>
    /// Update attaches the passed object and marks all its columns modified, so the whole row is
    /// written from this object, not only the fields that changed.
    /// </summary>
    public void UpdateScale(Scales scales)
    {
        _context.Scales.Update(scales);
        _context.SaveChanges();
    }

    public void ParseColumnBinding(ParseConfiguration parseExcelConfiguration)
    {
        _context.ParseExcelConfiguration.Update(parseExcelConfiguration);
        _context.SaveChanges();
    }
}
