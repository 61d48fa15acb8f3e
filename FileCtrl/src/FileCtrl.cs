using System;
using System.IO;
using System.Runtime.InteropServices;

namespace FileCtrl
{
    public class FileCtrl
    {
        /// <summary>
        /// Reads both paths fully into memory, so a missing or unreadable file throws instead of
        /// returning false.
        /// </summary>
        public bool FileComp([MarshalAs(UnmanagedType.VBByRefStr)] ref string arquivo1, [MarshalAs(UnmanagedType.VBByRefStr)] ref string arquivo2)
        {

            //Load file 1 and 2 into byte array
            byte[] bytes1 = File.ReadAllBytes(arquivo1);
            byte[] bytes2 = File.ReadAllBytes(arquivo2);

            //Check if the bytes of file 1 and 2 match
            if (BitConverter.ToString(bytes1) == BitConverter.ToString(bytes2))
            {
                Console.WriteLine("São iguais!");
                return true;
            }
            else
            {
                Console.WriteLine("São diferentes!");
                return false;
            }
        }
    }
}
