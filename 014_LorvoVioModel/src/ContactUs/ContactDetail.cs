/*
 * One contact entry with an icon, a name, its detail text and a type tag.
 */
namespace LorvoVio.Model.ContactUs
{
    public class ContactDetail
    {
        public string ImgIcon { get; set; }


        public string Name { get; set; }


        public string Detail { get; set; }


        public string Type { get; set; }
    }
}
