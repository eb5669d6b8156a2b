/*
 * A section record with an integer Id and a display Name.
 */
using System.ComponentModel.DataAnnotations;

namespace VelbeVo.Models
{
    public class Section
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
