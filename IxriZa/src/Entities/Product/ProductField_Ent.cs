/*
 * Two plain data holders, both derived from BaseEntity, each describe an extension field of a
 * product model. Each holds its id, TypeID, name, value and sort number, kept in private backing
 * fields behind get/set properties that do no checks. Field1_Ent carries one more member,
 * InputType, which Field2_Ent lacks. Otherwise their members match name for name.
 */
namespace IxriZa.Entities.Product
{
    /// <summary>
    /// 数据容器:产品模型扩展1
    /// </summary>
    public class Field1_Ent : BaseEntity
    {
        private int fFieldId;
        /// <summary>
        /// 字段ID
        /// </summary>
        public int FieldId
        {
            get { return fFieldId; }
            set { fFieldId = value; }
        }
        /// <summary>
        /// TypeID is stored as given; nothing here checks that such a type exists.
        /// </summary>
        private int fTypeID;
        /// <summary>
        /// 类型ID
        /// </summary>
        public int TypeID
        {
            get { return fTypeID; }
            set { fTypeID = value; }
        }
        private string fFieldName;
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName
        {
            get { return fFieldName; }
            set { fFieldName = value; }
        }
        private string fFieldValue;
        /// <summary>
        /// 字段值
        /// </summary>
        public string FieldValue
        {
            get { return fFieldValue; }
            set { fFieldValue = value; }
        }
        /// <summary>
        /// InputType is the only member that sets Field1_Ent apart; its int value is stored and
        /// returned with no range check.
        /// </summary>
        private int fInputType;
        /// <summary>
        /// 输入类型
        /// </summary>
        public int InputType
        {
            get { return fInputType; }
            set { fInputType = value; }
        }
        private int fSortNo;
        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo
        {
            get { return fSortNo; }
            set { fSortNo = value; }
        }
    }

    /// <summary>
    /// 数据容器:产品模型扩展字段数据容器
    /// </summary>
    public class Field2_Ent : BaseEntity
    {
        /// <summary>
        /// Field2_Ent repeats Field1_Ent's members except InputType, so any code copying one into
        /// the other has to leave that property out.
        /// </summary>
        private int fFieldId;
        /// <summary>
        /// 字段ID
        /// </summary>
        public int FieldId
        {
            get { return fFieldId; }
            set { fFieldId = value; }
        }
        private int fTypeID;
        /// <summary>
        /// 类型ID
        /// </summary>
        public int TypeID
        {
            get { return fTypeID; }
            set { fTypeID = value; }
        }
        private string fFieldName;
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName
        {
            get { return fFieldName; }
            set { fFieldName = value; }
        }
        private string fFieldValue;
        /// <summary>
        /// 字段值
        /// </summary>
        public string FieldValue
        {
            get { return fFieldValue; }
            set { fFieldValue = value; }
        }
        private int fSortNo;
        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo
        {
            get { return fSortNo; }
            set { fSortNo = value; }
        }
    }
}
