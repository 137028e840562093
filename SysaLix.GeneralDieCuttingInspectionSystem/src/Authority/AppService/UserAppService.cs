/*
 * Loads, saves and deletes user records through one repository instance held by each service
 * object, and reports outcomes as ActionResult codes (0 success, -1 failure) or as a bool for
 * delete. Save chooses between the private Create and Update by whether a row with the entity's Id
 * exists, and both first reject a username already held by another row. Delete runs inside a
 * repository transaction that is rolled back and logged on any exception. Exceptions are caught
 * and turned into results, except in Save's own existence check.
 */
using SysaLix.Authority.Entity;
using SysaLix.Common;
using SysaLix.Log;
using SqlSugar;
using System;

namespace SysaLix.Authority.AppService
{
    /// <summary>
    /// 用户 - 应用服务
    /// </summary>
    public class UserAppService : IUserAppService
    {
        /// <summary>
        /// 用户仓储
        /// </summary>
        private IUserRepository _userRepository = new UserRepository();

        /// <summary>
        /// 根据 id 加载实体
        /// </summary>
        /// <param name="id">主键</param>
        public ActionResult<User> Load(int id)
        {
            ActionResult<User> result = new ActionResult<User>();
            try
            {
                User user = null;
                // An Id of 0 asks for a new record, so a blank User is returned without querying.
                // Any other Id is fetched, and whatever GetById returns is passed through with
                // Code 0.
                if (id != 0)
                {
                    user = _userRepository.GetById(id);
                }
                else
                {
                    user = new User();
                }
                result.Code = 0;
                result.Data = user;
            }
            catch (Exception ex)
            {
                result.Code = -1;
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据 实体 保存
        /// </summary>
        /// <param name="entity">实体</param>
        public ActionResult Save(User entity)
        {
            // A new entity, such as Id 0 with no matching row, goes to Create, and an Id found in
            // storage goes to Update. This check sits outside any try, so its exceptions reach the
            // caller.
            return _userRepository.Exist(x => x.Id == entity.Id) ? Update(entity) : Create(entity);
        }

        /// <summary>
        /// 根据 id 删除实体
        /// </summary>
        /// <param name="id">主键</param>
        public bool Delete(int id)
        {
            try
            {
                _userRepository.BeginTran();
                bool result = _userRepository.Delete(id);
                // A false result is turned into an exception so that the catch block rolls back
                // and logs, leaving a single failure path.
                if (!result)
                    throw new Exception("删除用户失败!");
                _userRepository.CommitTran();
                return true;
            }
            catch (Exception ex)
            {
                _userRepository.RollbackTran();
                LoggerHelper.Error("删除用户出错:" + ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// 创建实体
        /// </summary>
        /// <param name="entity">实体</param>
        private ActionResult Create(User entity)
        {
            try
            {
                // This checks for an exact username match across all rows. A duplicate returns
                // Code -1 before anything is inserted.
                var existUsername = _userRepository.Exist(x => x.Username == entity.Username);
                if(existUsername)
                    return new ActionResult() { Code = -1, Message = "用户名称:" + entity.Username + "已存在!"};
                entity.CreateTime = DateTime.Now;
                entity.CreateUser = 0;
                // The new key is copied onto the caller's entity, and a non-positive Id counts as
                // failure.
                entity.Id = _userRepository.Db.Insertable(entity).ExecuteReturnEntity().Id;
                bool result = entity.Id > 0;
                if (!result)
                    throw new Exception("新增失败！");
                return new ActionResult() { Code = 0, Message = "新增成功！"};
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("新增用户出错:" + ex.Message, ex);
                return new ActionResult() { Code = -1, Message = "新增失败："+ex.Message};
            }
        }

        /// <summary>
        /// 修改实体
        /// </summary>
        /// <param name="entity">实体</param>
        private ActionResult Update(User entity)
        {
            try
            {
                // The entity's own row is excluded, so keeping an unchanged username is not
                // reported as a duplicate.
                var existUsername = _userRepository.Exist(x => x.Id != entity.Id && x.Username == entity.Username);
                if (existUsername)
                    return new ActionResult() { Code = -1, Message = "用户名称:" + entity.Username + "已存在!" };
                entity.ModifyTime = DateTime.Now;
                entity.ModifyUser = 0;
                bool result = _userRepository.Update(entity);
                if (!result)
                    throw new Exception("修改失败！");
                return new ActionResult() { Code = 0, Message = "修改成功！"};
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("新增用户出错:" + ex.Message, ex);
                return new ActionResult() { Code = -1, Message = "修改失败："+ex.Message};
            }
        }
    }
}
