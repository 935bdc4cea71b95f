/*
 * Declares the members a plugin implements: a boot call, outgoing comments and extension data
 * returned through out parameters or return values, and incoming results, times and comment
 * tables.
 */
using System;
using System.Collections;

namespace PrjElvinixPlugin
{
    public interface IElvinixPlugin
    {
        void Boot();
        bool SendComment(out string clMail, out string clComment);
        bool SendAdmComment(out string clMail, out string clComment);
        string SendExtension();
        void RecvExtension(int inResult);
        void RecvTime(DateTime clStartTime, DateTime clEndTime);
        void RecvComment(Hashtable clTable);
        void Disconnect();
    }
}
