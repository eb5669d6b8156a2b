/*
 * Holds one log record as a keyed entity: the action logged, an error name, extra information, a
 * file name and when it was created.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelbeVo.Models
{
    public class Loger
    {
        [Key]
        public int Id { get; set; }
        public string LogedAction { get; set; }
        public string ErrorName { get; set; }
        public string AdditionalInfo { get; set; }
        public string FileName { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
