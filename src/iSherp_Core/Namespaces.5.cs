// Namespaces the payables setup pages import that hold no type of their own.
namespace iSherp_Core.DataSetup { }
namespace iSherp_Core.Sys { }
namespace iSherp_Core.RLD.CashReceipt { }
namespace iSherp_Core.RLD.CashReceiptQuery { }
namespace alroRex.Misc { }
