using System;

using iSherp_Core;

namespace iSherp_Core.Login
{
    /// <summary>
    /// Business layer of the login: licence rows, GL parameters, the signed-in user and the applied script number.
    /// </summary>
    public interface IBLLogin
    {
        IEnvelope GetAll();
        int GetScriptCount();
        void UpdateScriptCount(string scriptNo);
        IEnvelope GetParameters();
        IEnvelope GetDataByCode(string userId);

        IEnvelope GetParaData();
    }
}
