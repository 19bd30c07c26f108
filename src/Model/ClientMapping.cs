/*
 * Converts server API models into local client models through ToLocalModel overloads, one per
 * entity, chosen by the argument's type. Each builds a new local object with an object
 * initializer. Most fields are copied one to one, but a few nullable values are collapsed to plain
 * ones, and a vendor's status string becomes an enum. Most overloads are extension methods, but
 * the ItemColor and ItemSize ones lack this and are called through ClientMapping. None checks its
 * argument, so a null model throws NullReferenceException when its first member is read.
 */
using System;
using System.Collections.Generic;
using SissCloud.Client.Common;
using SissCloud.Client.Model;


namespace BalancePubLib.Model
{
    public static class ClientMapping
    {
        /// <summary>
        /// A null ParentId becomes 0 through GetValueOrDefault; the other six fields are copied as
        /// they are.
        /// </summary>
        public static Category ToLocalModel(this SissCloud.WebApi.Client.Common.Models.Category apiModel)
        {
            return new Category() { 
                Id = apiModel.Id,
                Code = apiModel.Code, 
                Name = apiModel.Name,
                ParentId = apiModel.ParentId.GetValueOrDefault(),
                SortNo = apiModel.SortNo,
                Status = apiModel.Status,
                UpdateTime = apiModel.UpdateTime
            };
        }
        /// <summary>
        /// Only Id, Code, Name and UpdateTime are carried over; any other Brand members keep their
        /// defaults.
        /// </summary>
        public static Brand ToLocalModel(this SissCloud.WebApi.Client.Common.Models.Brand apiModel)
        {
            return new Brand() { 
                Id = apiModel.Id,
                Code = apiModel.Code, 
                Name = apiModel.Name,  
                UpdateTime = apiModel.UpdateTime
            };
        }
        public static Vendor ToLocalModel(this SissCloud.WebApi.Client.Common.Models.Vendor apiModel)
        {
            // Status is Normal only when the API string is exactly Y, compared case-sensitively;
            // null, N or any other text gives Pause. The Enum.Parse of the chosen member's own
            // name yields that same member.
            return new Vendor() { 
                Id = apiModel.Id,
                Code = apiModel.Code,
                Name = apiModel.Name,
                Address = apiModel.Address,
                Contacts = apiModel.Contacts,
                Memo = apiModel.Memo,
                Mnemonic = apiModel.Mnemonic,
                Phone = apiModel.Phone,
                Status = (PosStatusValue)System.Enum.Parse(typeof(PosStatusValue), apiModel.Status == "Y" ? PosStatusValue.Normal.ToString() : PosStatusValue.Pause.ToString()),
                Type = apiModel.Type.ToString(),
                UpdateTime = apiModel.UpdateTime
            };
        }

        /// <summary>
        /// 商品基本资料服务端Api转本地模型
        /// </summary>
        /// <param name="apiModel"></param>
        /// <returns></returns>
        public static Item ToLocalModel(this SissCloud.WebApi.Client.Common.Models.Item apiModel)
        {
            // Code and Name come from ItemCode and ItemName, and a null name becomes an empty
            // string, yet FirstWord is derived from the raw ItemName. UnitId and DeductValue fall
            // back to 0 when null, and a null UnitName becomes 未指定; e.g. an item with no unit ends
            // up with UnitId 0 and UnitName 未指定. ItemType, Status, IsStock and
            // IsSerialNumberManagement go through GConvertHelper.ConvertToEnum, and every other
            // field is copied directly.
            Item model = new Item()
            {
                Id = apiModel.Id,
                Code = apiModel.ItemCode,
                Name = apiModel.ItemName ?? string.Empty,
                ItemType = GConvertHelper.ConvertToEnum<PosItemType>(apiModel.ItemType),
                ShortName = apiModel.ShortName,
                Mnemonic = apiModel.Mnemonic,
                Status = GConvertHelper.ConvertToEnum<PosItemStatus>(apiModel.Status),
                Specification = apiModel.Specification,
                PackFactor = apiModel.PackFactor,
                UnitId = apiModel.UnitId ?? 0,
                UnitName =  apiModel.UnitName == null ? "未指定" : apiModel.UnitName ,
                BrandId = apiModel.BrandId,
                CategoryId = apiModel.CategoryId,
                CategoryCode = apiModel.CategoryCode,
                DeductType = apiModel.DeductType,
                DeductValue = apiModel.DeductValue.GetValueOrDefault(),
                Description = apiModel.Description,
                IsStock = GConvertHelper.ConvertToEnum<PosBoolValue>(apiModel.IsStock),
                IsSerialNumberManagement = GConvertHelper.ConvertToEnum<PosBoolValue>(apiModel.IsSerialNumberManagement),
                ValidityDays = apiModel.ValidityDays,
                MinPrice = apiModel.MinPrice,
                PurcPrice = apiModel.PurcPrice,
                SalePrice = apiModel.SalePrice,
                VipPrice = apiModel.VipPrice,
                VipPrice2 = apiModel.VipPrice2,
                VipPrice3 = apiModel.VipPrice3,
                VipPrice4 = apiModel.VipPrice4,
                VipPrice5 = apiModel.VipPrice5,
                MeasureFlag = apiModel.MeasureFlag,
                FirstWord = SissCloud.Client.Common.SIString.GetFirstWord(apiModel.ItemName),
                ImagePath = apiModel.ImagePath,
                IsScore = apiModel.IsScore,
                ScoreValue = apiModel.ScoreValue,
                ProductionDate = apiModel.ProductionDate,
                SelfCode = apiModel.SelfCode,
                AllowChangePrice = apiModel.AllowChangePrice,
                AllowDiscount = apiModel.AllowDiscount,
                AllowGive = apiModel.AllowGive,
                AllowPromotion = apiModel.AllowPromotion,
                AllowMemberDiscount = apiModel.AllowMemberDiscount,
                VendorId = apiModel.VendorId,
                IsJuicing = apiModel.IsJuicing,
                Producer = apiModel.Producer,
                Level = apiModel.Level,
                UpdateTime = apiModel.UpdateTime,
                DeleteFlag = apiModel.DeleteFlag,
                ItemColorId=apiModel.ItemColorId,
                ItemSizeId=apiModel.ItemSizeId
            };

            return model;
        }

        /// <summary>
        /// A straight copy of the six fields, with no conversion or defaulting.
        /// </summary>
        public static ItemVendor ToLocalModel(this SissCloud.WebApi.Client.Common.Models.ItemVendor apiModel)
        {
            return new ItemVendor
            {
                Id = apiModel.Id,
                BranchId = apiModel.BranchId,
                ItemId = apiModel.ItemId,
                ContractPrice = apiModel.ContractPrice,
                VendorId = apiModel.VendorId,
                UpdateTime = apiModel.UpdateTime
            };
        }
        /// <summary>
        /// A straight copy; Code and ItemId are taken as given.
        /// </summary>
        public static ItemMultcode ToLocalModel(this SissCloud.WebApi.Client.Common.Models.ItemMultcode apiModel)
        {
            return new ItemMultcode
            {
                Id = apiModel.Id,
                Code = apiModel.Code,
                ItemId = apiModel.ItemId,
                UpdateTime = apiModel.UpdateTime
            };
        }

        /// <summary>
        /// Declared without this, so it is not an extension method and is called as
        /// ClientMapping.ToLocalModel(color). Unlike the overloads above, it copies no UpdateTime.
        /// </summary>
        public static ItemColor ToLocalModel(SissCloud.WebApi.Client.Common.Models.ItemColor apiModel)
        {
            return new ItemColor()
            {
                Id = apiModel.Id,               
                TenantId = apiModel.TenantId, 
                Code = apiModel.Code,
                Name = apiModel.Name ,
                Type =apiModel.Type,
            };
        }

        /// <summary>
        /// Same shape as the ItemColor overload and also not an extension; it copies TypeId where
        /// the color overload copies Type.
        /// </summary>
        public static ItemSize ToLocalModel(SissCloud.WebApi.Client.Common.Models.ItemSize apiModel)
        {
            return new ItemSize()
            {
                Id = apiModel.Id, 
                TenantId = apiModel.TenantId,
                Code = apiModel.Code,
                Name = apiModel.Name ,
                TypeId =apiModel.TypeId,
            };
        }

    }
}
