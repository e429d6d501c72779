using UnityEngine;
using System.Collections.Generic;
using com.talneria.game.logic.messages.EmailMessage;

public class MailData  {
	
	public List<Mail> mails = new List<Mail>();

	public Mail GetMailByID(string id)
	{
		for( int i = 0; i < mails.Count; ++i )
		{
			if(mails[i].id == id)
			{
				return mails[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Sorts the stored list in place and returns that same list, not a copy.
	/// </summary>
	public List<Mail> GetSortMails()
	{
		mails.Sort(sortMail);
		return mails;
	}

	public void UpDateData( SmEmilUpdateNotify infos )
	{
		for( int i = 0; i < infos.removeMailId.Count; ++i )
		{
			// IDs that are not present are skipped. Added mails are not checked against existing
			// IDs, so a repeat ID gives a duplicate.
			Mail mail = GetMailByID( infos.removeMailId[ i ] );
			if( mail != null )
			{
				mails.Remove(mail);
			}
		}

		mails.AddRange( infos.addMail );

		MessageCenter.GetInstance().PostEvent("UpdateMailData",null);
	}

	public void InitData( MailModuleInfo infos )
	{
		// Keeps the message's own list object, not a copy.
		mails = infos.mail;
	}

	/// <summary>
	/// True if any mail has displayState 1 or annexState 1.
	/// </summary>
	public bool isShowRed()
	{
		for( int i = 0; i < mails.Count; ++i )
		{
			if( mails[i].displayState == 1 || mails[i].annexState == 1 )
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// return -1,  mail1, mail2
	/// return 0, equal
	/// return 1, mail1 > mail2
	/// </summary>	
	public int sortMail( Mail mail1, Mail mail2 )
	{
		// Only states 1 and 2 are compared. Any pair not matched, including 1 vs 1 and 2 vs 1,
		// returns 1, so compare(a,b) and compare(b,a) can both be 1 and the sort order is not well
		// defined.
		if( mail1.displayState == 1 && mail2.displayState == 2) 
		{
			return -1;
        }//displayState be sorted highest preferentially---Judgment 1
		else if( mail1.displayState == 2 && mail2.displayState == 2 )
		{
			// Among mails with displayState 2, a newer mail with annexState 1 comes first.
			if( mail1.createTime > mail2.createTime )
			{
				if( ( mail1.annexState == 1 && mail2.annexState == 2 )
					|| ( mail1.annexState == 1 && mail2.annexState == 1 )
					|| ( mail1.annexState == 1 && mail2.annexState == 0 ) )
				{
					return -1;
				}
			}
            if ((mail1.annexState == 0 && mail2.annexState == 0)||
                 (mail2.annexState == 2 && mail1.annexState == 2))
            {
                // Returns 0 only when both attachment states are 0, or both 2, and the create
                // times are equal.
                if (mail1.createTime == mail2.createTime)
                {
                    return 0;
                }
            }
            return 1;
        }
        return 1;
    }
}
