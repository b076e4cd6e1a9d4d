/*
 * Wraps a drawing object and also exposes it through whichever of five typed fields matches its
 * runtime class name, so callers can test a field for null instead of casting.
 */
namespace JalvoRia.Xlsx
{
	using System;

    internal class DrawParam
    {
        internal XlsxBaseDrw baseDrw;
        internal CT_graphicFrame graphicFrame;
        internal CT_cxnSp cxnSp;
        internal CT_grpSp grpSp;
        internal CT_pic pic;
        internal CT_sp sp;
        public DrawParam(XlsxBaseDrw child)
        {
            baseDrw = child;
            Type t = child.GetType();
            // Matching is by Type.Name, so a class with any other name, including a subclass of
            // one of the five, leaves all typed fields null and only baseDrw set.
            switch (t.Name)
            {
                case "CT_graphicFrame":
                    graphicFrame = (CT_graphicFrame)child;
                    break;
                case "CT_cxnSp":
                    cxnSp = (CT_cxnSp)child;
                    break;
                case "CT_grpSp":
                    grpSp = (CT_grpSp)child;
                    break;
                case "CT_pic":
                    pic = (CT_pic)child;
                    break;
                case "CT_sp":
                    sp = (CT_sp)child;
                    break;
            }
        }
    }
}
