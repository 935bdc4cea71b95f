/*
 * Reads one or two command-line arguments, an optional name followed by comment text, and forwards
 * them as a single comment record to an IPC control object. The record is a Hashtable in which
 * only "chat" and "name" come from the arguments and every other key holds a fixed value.
 * RecvComment is called first with null and then with the record. A wrong argument count or any
 * exception ends the program silently.
 */
using System;

namespace PrjElvinixUstBridge
{
    class Program
    {
        static void Main(string[] args)
        {
            System.Int32 intArgsMin = 1;
            System.Int32 intArgsMax = 2;

            // Zero arguments, or more than two, make the program return without output.
            if (intArgsMin > args.Length)
            {
                return;
            }
            if (intArgsMax < args.Length)
            {
                return;
            }

            String strName    = "";
            String strComment = "";
            // With two arguments, e.g. "bob" "hi", the name is "bob" and the comment is "hi". A
            // single argument is the comment alone, with an empty name.
            if (args.Length == intArgsMax)
            {
                strName    = args[intArgsMax - 2];
                strComment = args[intArgsMax - 1];
            }
            else
            {
                strName    = "";
                strComment = args[intArgsMin - 1];
            }

            try
            {
                PrjElvinixEffectConnect.ClsIpcControl objClsIpcControl = new PrjElvinixEffectConnect.ClsIpcControl();
                if (objClsIpcControl == null)
                {
                    return;
                }

                // The null call always comes before the filled record is sent.
                objClsIpcControl.RecvComment(null);

                System.Collections.Hashtable hashtableBuff = new System.Collections.Hashtable();
                hashtableBuff["no"]      = 0;
                hashtableBuff["chat"]    = strComment;
                hashtableBuff["vpos"]    = "0";
                hashtableBuff["date"]    = "0";
                hashtableBuff["mail"]    = "";
                hashtableBuff["user_id"] = "LIMECHAT2";
                hashtableBuff["premium"] = "";
                hashtableBuff["anonymity"] = "";
                hashtableBuff["name"]    = strName;
                hashtableBuff["gno"]     = "G3";
                objClsIpcControl.RecvComment(hashtableBuff);

                objClsIpcControl.Dispose();
                objClsIpcControl = null;
            }
            catch (Exception)
            {
                // Any exception from creating, calling or disposing the IPC object is discarded.
                ;
            }
        }
    }
}
