using System;
using System.Linq;
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
	/// <summary>
	/// 证件类型字典的逻辑处理的类
	/// </summary>
	public class IdentityDictRules :CIHDDBBase, IValidatenable<IdentityDictValidate>
	{
		private IdentityDictDAO classDictDAO;
		private IdentityDictValidate classDictValidate;
		/// <summary>
		/// 构造函数
		/// </summary>		
		/// <param name="classDictDAO">
		/// 证件类型字典的数据访问类的对象的引用
		/// </param>
		public IdentityDictRules(IdentityDictDAO classDictDAO)
		{
			this.classDictDAO = classDictDAO;
		}// public IdentityDictRules(IdentityDictDAO classDictDAO)
		/// <summary>
		/// 设置证件类型字典的有效性检查的类的对象的引用
		/// </summary>
		/// <param name="validateClass">
		/// 证件类型字典有效性检查的类的对象的引用
		/// </param>
		public void SetValidate(IdentityDictValidate validateClass)
		{
			classDictValidate = validateClass;
		}//public void SetValidate(IdentityDictValidate validateClass)

         /// <summary>
         /// 获取证件类型列表
         /// </summary>
         /// <param name="clsListIdentity">证件类型的列表,输出</param>
         /// <returns>影响行数</returns>
         public int GetIdentityList(ref IHDIdentityList clsListIdentity)
         {
             int nReturn = 0;
             // This needs SetValidate to have run first. The caller must pass an existing list
             // instance; the DAO fills it in place.
             if (false == classDictValidate.NullValueOfValidate(clsListIdentity))
             {
                 throw new CIHDDBInvalidParamExp("clsListIdentity");
             }
             // Loads every identity type row, with no filter and no ordering.
             string strHql = "from IdentityDict table";
             try
             {
                 nReturn = classDictDAO.Load(strHql, ref clsListIdentity);
             }
             catch (Exception ex)
             {
                 // The error is logged before it is wrapped, so callers only ever see
                 // CIHDDBException.
                 AddLog(ex);
                 throw new CIHDDBException(ex);
             }
             return nReturn;
         }//public int GetIdentityList(ref IHDIdentityList clsListIdentity)
     }// public class IdentityDictRules
    }
