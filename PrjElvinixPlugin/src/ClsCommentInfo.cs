/*
 * Holds one comment's fields publicly, starting them at zero and empty strings so none is null,
 * and offers a shallow copy.
 */
namespace PrjElvinixPlugin
{
    public class ClsCommentInfo
    {
        public int no;
        public string chat;
        public string vpos;
        public string date;
        public string mail;
        public string user_id;
        public string premium;
        public string anonymity;
        public string name;


        public ClsCommentInfo()
        {
            no = 0;
            chat = "";
            vpos = "";
            date = "";
            mail = "";
            user_id = "";
            premium = "";
            anonymity = "";
            name = "";
        }

        public ClsCommentInfo Clone()
        {
            // A shallow copy suffices because every field is an int or an immutable string, so
            // reassigning the copy's fields leaves the original unchanged.
            return MemberwiseClone() as ClsCommentInfo;
        }
    }
}
