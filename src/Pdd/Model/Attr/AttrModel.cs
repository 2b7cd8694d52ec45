/*
 * Nests three levels: AttrModel holds a cat_id and its attr list, each AttrModel1 names an
 * attribute by id and name and lists its AttrModel2 values.
 */
using System.Collections.Generic;

namespace Pdd.Model.Attr
{
    public class AttrModel
    {
        public string cat_id { get; set; }
        public List<AttrModel1> attr { get; set; }
    }

    public class AttrModel1
    {
        public string attr_id { get; set; }
        public string attr_name { get; set; }
        public List<AttrModel2> value { get; set; }
    }

    public class AttrModel2
    {
        public string value_id { get; set; }
        public string value_name { get; set; }
    }

}
