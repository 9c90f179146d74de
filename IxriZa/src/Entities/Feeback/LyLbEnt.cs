/*
 * Data holder for a feedback category: an integer ID, a name and an integer isSys value, each a
 * get/set property over a private field.
 */
namespace IxriZa.Entities.Feeback
{
    public class LyLbEnt:BaseEntity
    {
        private int lbID;
        private string lbName;
        private int isys;

        public int LbID
        {
            get { return lbID; }
            set { lbID = value; }
        }

        public string LbName
        {
            get { return lbName; }
            set { lbName = value; }
        }

        public int isSys
        {
            get { return isys; }
            set { isys = value; }
        }
    }
}
