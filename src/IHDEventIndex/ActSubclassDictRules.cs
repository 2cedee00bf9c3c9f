/*
 * Loads the ActSubclass dictionary. GetActSubClassDict reads every ActSubclassDict entity through
 * ActSubclassDictDAO and converts each one with ConvertEntityToIHD into the IHD list handed back
 * to the caller. ConvertIHDToEntity maps the same three code and name fields in the other
 * direction. Errors are logged and rethrown as CIHDDBException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;

namespace DataDeal.IHDEventIndex
{
  public class ActSubclassDictRules:CIHDDBBase, IValidatenable<ActSubclassDictValidate>, IHDActSubClassInt
  {
    private ActSubclassDictDAO clsDAO;

    private ActSubclassDictValidate clsValidate;

    public ActSubclassDictRules(ActSubclassDictDAO clsDAO)
    {
        this.clsDAO = clsDAO;
    }

    /// <summary>
    /// 活动子类字典数据校验
    /// </summary>
    /// <param name="validateClass"></param>
    public void SetValidate(ActSubclassDictValidate validateClass)
    {
        clsValidate = validateClass;
    }

    //实体转换为IHD数据
    private IHDActSubClassDict ConvertEntityToIHD(ModelMapping.ActSubclassDict entity)
    {
        // Copies only the class code, the subclass code and the subclass name.
        IHDActSubClassDict clsActSubClass = new IHDActSubClassDict
        {
            strActClassCode = entity.ActClassCode,
            strActSubClassCode = entity.ActSubclassCode,
            strActSubClassName = entity.ActSubclassName
        };

        return clsActSubClass;
    }

    //IHD数据转换为实体数据
    private ModelMapping.ActSubclassDict ConvertIHDToEntity(IHDActSubClassDict clsActSubClass)
    {
        ModelMapping.ActSubclassDict entity = new ModelMapping.ActSubclassDict
        {
            ActClassCode = clsActSubClass.strActClassCode,
            ActSubclassCode = clsActSubClass.strActSubClassCode,
            ActSubclassName = clsActSubClass.strActSubClassName
        };

        return entity;
    }

    //取得活动子类字典表
    public int GetActSubClassDict(ref IHDActSubClassDictList clsListActSubClass)
    {
        int returnValue = 0;

        try
        {
            IList<ModelMapping.ActSubclassDict> subclass = clsDAO.Load();
            // A new list is assigned to the ref parameter, so the caller's variable ends up
            // pointing at a fresh list. Any list the caller held before is neither cleared nor
            // filled.
            clsListActSubClass = new IHDActSubClassDictList();
            IHDActSubClassDict clsActSubClass;
            foreach (ModelMapping.ActSubclassDict item in subclass)
            {
                clsActSubClass = ConvertEntityToIHD(item);
                clsListActSubClass.Add(clsActSubClass);
            }
            returnValue = clsListActSubClass.Count;
        }
        catch (Exception ex)
        {
            CIHDDBBase.AddLog(ex);
            throw new CIHDDBException(ex);
        }

        return returnValue;
    }



  }
}
