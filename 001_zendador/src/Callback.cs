using System;

namespace zendador
{
    /*
     * callback function
     * */
    internal delegate void CallBack(int pdfenv, int number, IntPtr buffer, int bufsize);
}
