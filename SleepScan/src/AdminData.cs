/*
 * Mutable record holding an id, name, pass string, sex and birth date.
 */
using System;

namespace SleepScan
{
    public class AdminData
    {
        public int id;
        public string name;
        public string pass;
        public string sex;
        public DateTime birth = DateTime.Parse("0001/1/1");
    }
}
