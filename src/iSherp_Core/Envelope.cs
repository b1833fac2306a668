using System;

namespace iSherp_Core
{
    /// <summary>
    /// Result object handed between the pages, the business layer and the data layer. The master
    /// part carries the main data (usually a DataSet), the detail part the extra data (row count,
    /// a second set, a schema object).
    /// </summary>
    public interface IEnvelope
    {
        string ID { get; set; }
        decimal _ID { get; set; }
        string Message { get; set; }
        void SetMaster(object master);
        dynamic GetMaster();
        void SetDetail(object detail);
        object GetDetail();
    }

    /// <summary>
    /// The envelope every business layer method returns.
    /// </summary>
    [Serializable]
    public class Envelope : IEnvelope
    {
        #region Fields
        private object _master;
        private object _detail;
        #endregion

        #region Properties
        public string ID { get; set; }
        public decimal _ID { get; set; }
        public string Message { get; set; }
        #endregion

        #region Methods
        public void SetMaster(object master)
        {
            _master = master;
        }

        public dynamic GetMaster()
        {
            return _master;
        }

        public void SetDetail(object detail)
        {
            _detail = detail;
        }

        public object GetDetail()
        {
            return _detail;
        }
        #endregion
    }
}
