/*
 * Declares callback signatures taking two type strings, a page Type, or nothing.
 */
using System;

namespace Pelretec.SpecTransaction
{
    public delegate void dShowEditor(string strGType, string strSType);

    public delegate void dShowPage(Type pageType);

    public delegate void dConfigChanged();
}
