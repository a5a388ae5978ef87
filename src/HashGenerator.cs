/*
 * Derives a 16-bit fingerprint of a tree's text. It joins the text of each top-level node and of
 * its direct children in order, ASCII-encodes it, runs MD5 and keeps the last two digest bytes.
 * Deeper levels are not included.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace ModbusConfigurator
{
    static class HashGenerator
    {
        static String mSumOfStrings = "";
        static MD5 mMD5;

        public static UInt16 CreateHash(TreeNodeCollection pNodes)
        {
            mMD5 = MD5.Create();
            for(int i=0;i<pNodes.Count;i++)
            {
                mSumOfStrings += pNodes[i].Text;
                if(pNodes[i].Nodes != null)
                {
                    for (int j = 0; j < pNodes[i].Nodes.Count; j++)
                    {
                        mSumOfStrings += pNodes[i].Nodes[j].Text;
                    } 
                }
            }
            // Encoding.ASCII turns non-ASCII characters into '?', so texts that differ only in
            // such characters hash alike.
            byte[] bytes = Encoding.ASCII.GetBytes(mSumOfStrings);

            byte[] hashBytes = mMD5.ComputeHash(bytes);

            // The last byte is the low half and the one before it the high half, so a digest
            // ending 0x3A, 0x7F gives 0x3A7F.
            UInt16 hash = (UInt16)(hashBytes[hashBytes.Length - 1] | hashBytes[hashBytes.Length - 2] << 8);
            
            // The static accumulator is cleared so the next call starts empty.
            mSumOfStrings = "";
            mMD5.Clear();
            mMD5.Dispose();
            return hash;
        }
    }
}
