/*
 * A tare record with an integer Id, a Name and an integer WeigthGR.
 */
using System.ComponentModel.DataAnnotations;

namespace VelbeVo.Models
{
    public class Tara
    {
        public int Id { get; set; }
        public int WeigthGR { get; set; }
        public string Name { get; set; }
    }
}
