/*
 * Keeps the current mail list for the mail screens. MailUI.RefreshMail stores the list, and
 * MailMediator reads it back and marks single mails as read.
 */
using System;
using System.Collections.Generic;

public class MailModel : IMailModel
{
    private List<MailDetailInfo> _list;

    public void SetMailList(List<MailDetailInfo> list)
    {
        // The list reference itself is stored, so a later change by the caller shows through
        // GetMailList.
        _list = list;

    }

    public List<MailDetailInfo> GetMailList()
    {
        return _list;
    }

    public void SetMailRead(String id)
    {
        if (_list == null)
        {
            return;
        }
        foreach (MailDetailInfo info in _list)
        {
            // Marks the first mail whose Id matches by setting Status to "3". A null list or an
            // unknown id changes nothing.
            if (info.Id.Equals(id))
            {
                info.Status = "3";
                break;
            }
        }
    }

}
