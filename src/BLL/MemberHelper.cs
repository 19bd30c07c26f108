/*
 * Fetches member information from the remote API after filling the request with the client
 * context's app name, key and session values, and turns a Base64-encoded stored-value amount into
 * a decimal.
 */
using System.Text;
using BalancePubLib.Common;

namespace BalancePubLib.BLL;

using System;
using System.Windows.Forms;
using Model;
using Model.MemberDto;

public class MemberHelper
{
    public MemberGetResponse GetMemberInfo(MemberGetRequest request)
    {
        request.AppName = ClientUserContext.APP_NAME;
        request.PKV = ClientUserContext.Current.ClientUtil.PKV();
        request.TenantCode = ClientUserContext.Current.ClientUtil.RequestTenantCode();
        request.SessionKey = ClientUserContext.Current.ClientUtil.RequestSessionKey();
        return HttpHelper.Request<MemberGetResponse>(request.GetApiName(), request);
    }
    
    public static decimal MemberSavingAmountEncrypt(string savingRemainAmtStr)
    {
        if(string.IsNullOrEmpty(savingRemainAmtStr))
        {
            return 0;
        }
        
        // The text is Base64 over UTF-32, four bytes per character; invalid Base64 makes
        // FromBase64String throw.
        byte[] data = Convert.FromBase64String(savingRemainAmtStr);
        string decodedString = Encoding.UTF32.GetString(data);
        return SIString.TryDec(decodedString);
    }
}
