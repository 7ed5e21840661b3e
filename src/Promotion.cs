/*
 * Serializable records for banner ads: BannerList holds Banner entries with offset, country and
 * city, and SessionBanner pairs a loaded Sprite with string ids, a publisher link and a count.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BannerList
{

    public List<Banner> bannerList;
    public int offset;
    public string country;
    public string city;

    public BannerList()
    {

    }

    /// <summary>
    /// The empty constructor leaves bannerList null, so getCount, getValueAt and ClearList need it
    /// assigned first.
    /// </summary>
    public int getCount()
    {
        return bannerList.Count;
    }

    /// <summary>
    /// An index outside 0 to getCount() - 1 throws ArgumentOutOfRangeException.
    /// </summary>
    public Banner getValueAt(int index)
    {
        return bannerList[index];
    }

    public void ClearList()
    {
        bannerList.Clear();
    }
}

[System.Serializable]
public class Banner
{
    public int bannerid;
    public int companyid;
    public string bannerurl;
    public string publisherurl;
    public int appearances;

    public Banner(int id, int companyid, string bannerUrl, string publisherUrl)
    {
        this.bannerid = id;
        this.companyid = companyid;
        this.bannerurl = bannerUrl;
        this.publisherurl = publisherUrl;
        // Starts at 1, the same default SessionBanner takes.
        appearances = 1;
    }


}

[System.Serializable]
public class SessionBanner
{
    public Sprite sessionSprite;
    public string bannerId;
    public string companyBannerId;
    public string publisherUrl;
    public int appearances;

    public SessionBanner(Sprite sessionSprite, string bannerId, string companyBannerId, string publisherUrl, int appearances = 1)
    {
        this.sessionSprite = sessionSprite;
        this.bannerId = bannerId;
        this.publisherUrl = publisherUrl;
        this.appearances = appearances;
        this.companyBannerId = companyBannerId;
    }
}
